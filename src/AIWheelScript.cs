/*
 * Spins and steers a wheel mesh each frame to match its WheelCollider's rpm and steer angle.
 */
using UnityEngine;

public class AIWheelScript : MonoBehaviour {
    public WheelCollider myWheelCollider    = null;

    void Update()
    {
        // rpm / 60 × 360 × deltaTime gives degrees this frame, e.g. 120 rpm over 0.02 s is 14.4.
        transform.Rotate(myWheelCollider.rpm / 60 * 360 * Time.deltaTime, 0.0f, 0.0f);
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 
                                                        myWheelCollider.steerAngle - transform.localEulerAngles.z,
                                                        transform.localEulerAngles.z);
    }

}
