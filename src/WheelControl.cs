using UnityEngine;

/// <summary>
/// Sits on each wheel of the car. NewCarControl gathers these and drives the WheelCollider of the
/// same object: steerable wheels turn, motorized wheels get the motor torque.
/// </summary>
public class WheelControl : MonoBehaviour
{
    public WheelCollider WheelCollider;
    public bool steerable;
    public bool motorized;

    void Start()
    {
        WheelCollider = GetComponent<WheelCollider>();
    }
}
