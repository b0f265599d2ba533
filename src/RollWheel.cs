/*
 * Sets the motor torque of both wheel colliders to the inspector's Roll value once, when the
 * object starts.
 */
using UnityEngine;

public class RollWheel : MonoBehaviour
{
    public WheelCollider leftWheel;
    public WheelCollider rightWheel;

    public float Roll;

 
    void Start()
    {
        leftWheel.motorTorque = Roll;
        rightWheel.motorTorque = Roll;
    }

    void Update()
    {

    }
}
