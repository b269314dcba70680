/*
 * Drives an extra AI car around a PathScript's waypoint loop with its settings in its own fields
 * and no obstacle sensors. It uses the same waypoint steering, speed cap and stuck-reverse timing
 * as AICarScript. Each frame, GetSteer sets the front-wheel angle, Move sets the rear torque, and
 * Revers may start or end a reverse. Revers must run after GetSteer, because it mirrors the angle
 * GetSteer has just written.
 */
using System.Collections.Generic;
using UnityEngine;

public class SecondaryCars : MonoBehaviour {

    public WheelCollider wheelFL, wheelFR, wheelRL, wheelRR;
    public PathScript pathGroup                                                 = null;

    public List<Transform> path                                                 = null;

    public int currentPathObject                                                = 0;

    public Vector3 centerOfMass;

    public float currentSpeed                                                   = 0;
    public float topSpeed;
    public float maxSteer                                                       = 15;

    public float waitSeconds                                                    = 0f;

    public float distance                                                       = 20f;    
    public float maxTorque                                                      = 50f;
    public float decellerationSpeed                                             = 10f;

    public bool reversing                                                       = false;
    public float waitToReverse                                                  = 2f;
    public float reverseFor                                                     = 1.5f;
    public float reverseCounter                                                 = 0f;

    public float waitforRotate                                                  = 3f;
    public float rotateTimer                                                    = 0f;

    // Use this for initialization
    void Start () {
        // path is taken from pathGroup, so pathGroup must be assigned in the Inspector.
        rigidbody.centerOfMass      = centerOfMass;
        path                        = pathGroup.path;
    }

    // Update is called once per frame
    void Update () {
        GetSteer();
        Move();
        Revers();
        if (rigidbody.velocity.magnitude < 1f)
            rotateTimer += Time.deltaTime;
        else
            rotateTimer = 0f ;
        if (rotateTimer >= waitforRotate) 
        {
            rotateTimer = 0f;
        }
    }

    void Move()
    {
        // Same rear-left wheel estimate as AICarScript: 0.36 × radius × rpm, rounded.
        currentSpeed = 6 * wheelRL.radius * wheelRL.rpm * 0.06f;
        currentSpeed = Mathf.Round(currentSpeed);
        // At or under topSpeed drives, above it brakes with decellerationSpeed.
        if (currentSpeed <= topSpeed)
            Accelerate();
        else
            BreakACar(decellerationSpeed);
    }

    /// <summary>
    /// Method for breaking the car with different speed.
    /// </summary>

    /// <param name="breakSpeed">Break speed.</param>
    public void BreakACar(float breakSpeed)
    {
        wheelRL.brakeTorque = breakSpeed;
        wheelRR.brakeTorque = breakSpeed;

        wheelRL.motorTorque = 0;
        wheelRR.motorTorque = 0;
    }


    /// <summary>
    /// Method accelerates the car.
    /// </summary>
    public void Accelerate()
    {
        wheelRL.brakeTorque = 0;
        wheelRR.brakeTorque = 0;

        // reversing comes from Revers; negative torque drives the car backwards.
        if (!reversing)
        {
            wheelRL.motorTorque = maxTorque;
            wheelRR.motorTorque = maxTorque;
        }
        else
        {
            wheelRL.motorTorque = -maxTorque;
            wheelRR.motorTorque = -maxTorque;
        }
    }

    void GetSteer()
    {

        // x / magnitude of the local waypoint offset gives a -1..1 turn ratio, e.g. (3,0,4) gives
        // 0.6 × maxSteer 15 = 9, so the wheels turn 13.5.
        Vector3 nextPoint   = transform.InverseTransformPoint(path[currentPathObject].position);
        float steer         = maxSteer * (nextPoint.x / nextPoint.magnitude);
        wheelFL.steerAngle  = steer * 1.5f;
        wheelFR.steerAngle  = steer * 1.5f;

        if (nextPoint.magnitude <= distance)
        {
            currentPathObject++;
            // cIndex is written before the wrap, so the gizmo highlight marks the waypoint just
            // reached; after the last waypoint it equals path.Count and no sphere is highlighted.
            pathGroup.cIndex = currentPathObject;
            if (currentPathObject >= path.Count)
                currentPathObject = 0;
        }
    }

    void Revers()
    {
        // After waitToReverse (default 2 s) below speed 1, reversing starts; the counter is reset
        // and reused to time reverseFor (default 1.5 s).
        if (rigidbody.velocity.magnitude < 1f && !reversing)
        {
            reverseCounter += Time.deltaTime;
            if (reverseCounter >= waitToReverse)
            {
                reverseCounter = 0;
                reversing      = true;
            }
        }
        else if(!reversing)
            reverseCounter = 0f;

        if (reversing)
        {
            reverseCounter += Time.deltaTime;
            if (reverseCounter >= reverseFor)
            {
                reverseCounter = 0;
                reversing      = false;
            }
            // GetSteer rewrites the angle each frame before this, so this is one mirror per frame
            // rather than a toggle.
            wheelFL.steerAngle *= -1;
            wheelFR.steerAngle *= -1;
        }
    }
}
