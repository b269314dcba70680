/*
 * Drives a computer-controlled car around a looped list of waypoints using wheel colliders.
 * Raycast sensors can take over steering near colliders tagged "obstacle". Each frame, Update
 * steers toward the current waypoint unless the previous frame's sensors found something, then
 * applies drive or brake torque in Move, then runs Sensors. Sensors may brake, start a timed
 * reverse, or set an avoidance steer angle. Trigger zones tagged "Tormuz" toggle isBreaking, which
 * makes Move brake instead of drive, and a stuck timer lifts and levels the car.
 */
using System.Collections.Generic;
using UnityEngine;

public class AICarScript : MonoBehaviour {
    //Public variables 
    public AiCar ACar                                   = null;
    /// <summary>
    /// Static handle to the car, set in Awake; if several instances exist, the last to wake is
    /// kept. BreakingSectorScript, PoliceCar and UIButtons reach the car through it.
    /// </summary>
    public static AICarScript Instance;

    /// <summary>
    /// Waypoints cached in Start from the path group; GetSteer indexes them with
    /// ACar.CurrentPathObject, so the list must not be empty.
    /// </summary>
    List<Transform> _path;

    public float sensorLength = 5f;

    public float frontSensorStartPoint = 5f;
    public float frontSensorAngle      = 0.0f;
    public float sideSensorStartPoint  = 5f;

    public float frontSensorSideDist   = 5f;
    public float sidewaySensorLength   = 5f;

    public bool isBreaking            = false;


    public float avoidSpeed           = 10f;
    /// <summary>
    /// Count of sensor rays that hit an obstacle in the last Sensors call. Update reads it before
    /// Sensors resets it, so a hit in one frame keeps GetSteer from overwriting that frame's
    /// avoidance angle in the next.
    /// </summary>
    private int flag                  = 0;

    public float direction            = 0f;

    /// <summary>
    /// Length of the centre front ray, which only brakes and never steers.
    /// </summary>
    public int redSensorLength;

    public float waitToReverse        = 2f;
    public float reverseFor           = 1.5f;

    public bool reversing             = false;
    public float reverseCounter       = 0f;


    public float waitforRotate        = 2f;
    public float rotateTimer          = 0f;

    /// <summary>
    /// Length of the centre tie-break ray, cast only when the other sensors sum to zero.
    /// </summary>
    public float sLength;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // PathScript.Instance is set in PathScript.Awake, which Unity runs before any Start, so it
        // is available here.
        ACar.PathGroup        = PathScript.Instance;
        rigidbody.centerOfMass= ACar.CenterOfMass;
        _path                 = ACar.PathGroup.path;
    }

    void Update()
    {
        if(flag == 0)
            GetSteer();
        Move();
        Sensors();

        // Counts seconds below speed 1; after waitforRotate (default 2 s) of this, Reset levels
        // the car. Any frame at speed 1 or more restarts the count.
        if (rigidbody.velocity.magnitude < 1f)
            rotateTimer += Time.deltaTime;
        else
            rotateTimer = 0f ;
        if (rotateTimer >= waitforRotate) 
        {
            rotateTimer = 0f;
            Reset();
        }
    }

    void Reset()
    {
        // Keeps only the yaw, clearing roll and pitch, then lifts the car 3 units so it can drop
        // back onto its wheels.
        transform.rotation   = Quaternion.Euler(0f, transform.eulerAngles.y, 0f); 
        transform.position  += Vector3.up * 3f;
    }


    /// <summary>
    /// Method moves the car
    /// </summary>
    void Move()
    {
        if (isBreaking)
        {
            BreakACar(ACar.DeccelerationSpeed);
            return;
        }

        // Speed estimate is 0.36 × radius × rpm of the rear-left wheel, rounded to a whole number;
        // e.g. radius 0.4 and 500 rpm give 0.36 × 0.4 × 500 = 72.
        ACar.CurrentSpeed   = 6 * ACar.WheelRl.radius * ACar.WheelRl.rpm * 0.06f;
        ACar.CurrentSpeed   = Mathf.Round(ACar.CurrentSpeed);
        // Drives at or below TopSpeed and brakes above it, so speed hovers near the cap.
        if (ACar.CurrentSpeed <= ACar.TopSpeed)
            Accelerate();
        else
            BreakACar(ACar.DeccelerationSpeed);
    }

    /// <summary>
    /// Method for breaking the car with different speed.
    /// </summary>

    /// <param name="breakSpeed">Break speed.</param>
    public void BreakACar(float breakSpeed)
    {
        // Only the rear wheels receive brake and motor torque; the front wheels only steer.
        ACar.WheelRl.brakeTorque = breakSpeed;
        ACar.WheelRr.brakeTorque = breakSpeed;

        ACar.WheelRl.motorTorque = 0;
        ACar.WheelRr.motorTorque = 0;
    }

    /// <summary>
    /// Method accelerates the car.
    /// </summary>
    public void Accelerate()
    {
        ACar.WheelRl.brakeTorque = 0;
        ACar.WheelRr.brakeTorque = 0;
        // reversing is set and cleared by Sensors; negative torque drives the car backwards.
        if (!reversing)
        {
            ACar.WheelRl.motorTorque = ACar.MaxTorque;
            ACar.WheelRr.motorTorque = ACar.MaxTorque;
        }
        else
        {
            ACar.WheelRl.motorTorque = -ACar.MaxTorque;
            ACar.WheelRr.motorTorque = -ACar.MaxTorque;
        }
    }

    /// <summary>
    /// Method turns the wheels of the car.
    /// </summary>
    void GetSteer()
    {
        // In the car's local space, x is the sideways offset, so x / magnitude lies in -1..1. E.g.
        // a point at (3,0,4) gives 0.6; with MaxSteer 20 that is steer 12 and a wheel angle of 18.
        Vector3 nextPoint   = transform.InverseTransformPoint(_path[ACar.CurrentPathObject].position);

        float steer         = ACar.MaxSteer * ( nextPoint.x / nextPoint.magnitude );
        ACar.WheelFl.steerAngle = steer * 1.5f;
        ACar.WheelFr.steerAngle = steer * 1.5f;

        // Within ACar.Distance of the waypoint, targets the next one, wrapping to index 0 so the
        // path loops.
        if (nextPoint.magnitude <= ACar.Distance)
        {
            ACar.CurrentPathObject++;
            if (ACar.CurrentPathObject >= _path.Count)
                ACar.CurrentPathObject = 0;
        }
    }

    void Sensors()
    {   
        //Initialization
        flag              = 0;
        float sensitivity = 0;	
        // Forward turned by plus and minus frontSensorAngle about the car's up axis; these angled
        // rays are cast only when the straight ray on that side misses.
        Vector3 rightAngle= Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward;
        Vector3 leftAngle = Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward;  
        // All front rays start frontSensorStartPoint ahead of the car's origin and are shifted
        // sideways from here.
        Vector3 sensorStartPos = transform.position + frontSensorStartPoint * transform.forward;   

        //RED RAY FOR FRONT AVOID OBSTACLE
        RaycastHit hit;
        // The red ray only brakes. A hit on a non-obstacle leaves brake torque unchanged.
        // Releasing happens only when nothing is hit and Move is not braking.
        if (Physics.Raycast(sensorStartPos, transform.forward, out hit, redSensorLength))
        {
            if (hit.collider.CompareTag("obstacle"))
            {
                ACar.WheelRl.brakeTorque = ACar.DeccelerationSpeed;
                ACar.WheelRr.brakeTorque = ACar.DeccelerationSpeed;
                Debug.DrawLine(sensorStartPos, hit.point, Color.red);
            }
        }
        else if (!isBreaking && ACar.CurrentSpeed <= ACar.TopSpeed)
        {
            ACar.WheelRl.brakeTorque = 0;
            ACar.WheelRr.brakeTorque = 0;
        }
        
        // Shifts the start right by frontSensorSideDist; a hit here, straight or angled, subtracts
        // 1, the opposite sign from the left-front sensor.
        sensorStartPos += frontSensorSideDist * transform.right;

        if (Physics.Raycast(sensorStartPos, transform.forward, out hit, sensorLength))
        {
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                sensitivity -= 1;
                Debug.DrawLine(sensorStartPos, hit.point, Color.white);
            }
        }
        else if (Physics.Raycast(sensorStartPos, rightAngle, out hit, sensorLength))
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                sensitivity -= 1;
                Debug.DrawLine(sensorStartPos, hit.point, Color.white);
            }

        // Subtracting twice the offset moves the start to frontSensorSideDist left of centre. A
        // straight hit here adds 1, while the angled ray adds only 0.5.
        sensorStartPos -= frontSensorSideDist * transform.right * 2;

        if (Physics.Raycast(sensorStartPos, transform.forward, out hit, sensorLength))
        {
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                sensitivity += 1;
                Debug.DrawLine(sensorStartPos, hit.point, Color.white);
            }
        }
        else if (Physics.Raycast(sensorStartPos, leftAngle, out hit, sensorLength))
            if (hit.collider.CompareTag("obstacle"))
            { 
                flag++;
                sensitivity += .5f;
                Debug.DrawLine(sensorStartPos, hit.point, Color.white);
            }

        // Side rays start sideSensorStartPoint out from each side and point straight outward. A
        // right hit subtracts 0.5 and a left hit adds 0.5.
        if (Physics.Raycast(transform.position + sideSensorStartPoint * transform.right, transform.right, out hit, sidewaySensorLength))
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                sensitivity -= .5f;
                Debug.DrawLine(transform.position + sideSensorStartPoint * transform.right, hit.point, Color.white);
            }

        if (Physics.Raycast(transform.position - sideSensorStartPoint * transform.right, -transform.right, out hit, sidewaySensorLength))
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                sensitivity += .5f;
                Debug.DrawLine(transform.position - sideSensorStartPoint * transform.right, hit.point, Color.white);
            }


        // Resets the start point to the centre front for the tie-break ray.
        sensorStartPos = transform.position + frontSensorStartPoint * transform.forward;

        // Runs only when sensitivity is exactly 0, either because nothing hit or because hits
        // cancelled, e.g. right-front -1 and left-front +1. The hit surface normal's world x then
        // picks the side: x <= 0 gives +1, otherwise -1.
        if (sensitivity == 0 && Physics.Raycast(sensorStartPos, transform.forward, out hit, sLength))
            if (hit.collider.CompareTag("obstacle"))
            {
                flag++;
                if (hit.normal.x <= 0) sensitivity =  1;
                else                   sensitivity = -1;  

                Debug.DrawLine(sensorStartPos, hit.point, Color.white);

            }

        // While slower than 1 and not reversing, the counter builds toward waitToReverse (default
        // 2 s) and then reversing starts. The same counter is then reset and reused to time the
        // reverse.
        if (rigidbody.velocity.magnitude < 1f && !reversing)
        {
            reverseCounter += Time.deltaTime;
            if (reverseCounter >= waitToReverse)
            {
                reverseCounter = 0;
                reversing      = true;
            }
        }
        else if (!reversing) 
            reverseCounter = 0f;

        if (reversing)
        {
            // The avoidance sign is mirrored while backing up. The reverse ends after reverseFor
            // seconds (default 1.5).
            sensitivity   *= -1;
            reverseCounter+= Time.deltaTime;
            if (reverseCounter >= reverseFor)
            {
                reverseCounter = 0;
                reversing      = false;
            }
        }       

        // If rays hit but their values cancelled and the tie-break ray missed, flag is nonzero
        // while sensitivity is 0, so the wheels are set straight.
        if (flag != 0)
            AvoidSteer(sensitivity);
    }

    void AvoidSteer(float senstivity)
    {
        // Angle is avoidSpeed × sensitivity, e.g. 10 × -1 = -10 degrees, with no 1.5 factor unlike
        // GetSteer.
        ACar.WheelFl.steerAngle = avoidSpeed * senstivity;
        ACar.WheelFr.steerAngle = avoidSpeed * senstivity;
    }

    void OnTriggerEnter(Collider triggerCollider)
    {
        // Braking starts only if the car enters at half TopSpeed or more. Exit runs the same speed
        // test, so a car leaving below half TopSpeed keeps isBreaking set.
        if (ACar.CurrentSpeed >= (ACar.TopSpeed * 0.5f) && triggerCollider.CompareTag("Tormuz"))
            isBreaking = true;
    }

    void OnTriggerExit(Collider triggerCollider)
    {
        if (ACar.CurrentSpeed >= (ACar.TopSpeed * 0.5f) && triggerCollider.CompareTag("Tormuz"))
            isBreaking = false;
    }
}
