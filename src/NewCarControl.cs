using UnityEngine;

public class NewCarControl : MonoBehaviour {

WheelControl[] wheels;

        public float motorTorque = 2000f;
        public float NewMotorTorque = 0.1f;
        public float brakeTorque = 2000f;
        public float maxSpeed = 20f;
        public float steeringRange = 30f;
        public float steeringRangeAtMaxSpeed = 10f;
        public float centreOfGravityOffset = -1f;

Rigidbody rigidBody;


void Start()
{
	// Get hold of the rigidbody
	rigidBody = GetComponent<Rigidbody>();
	// Get all wheel controllers on this vehicule
        wheels = GetComponentsInChildren<WheelControl> ();
}

void Update ()
{

        float vInput = Input.GetAxis ("Vertical");
        float hInput = Input.GetAxis ("Horizontal");
        

// Calculate current speed in relation to the forward direction of the car
	//(this returns a negative number when traveling backwards)
		float forwardSpeed = Vector3.Dot(transform.forward, rigidBody.velocity);

        // Calculate how close the car is to top speed
        // as a number from zero to one
        float speedFactor = Mathf.InverseLerp(0, maxSpeed, forwardSpeed);
		

// Use that to calculate how much torque is available 
        // (zero torque at top speed)
        float currentMotorTorque = Mathf.Lerp(motorTorque, 0, speedFactor);
        // …and to calculate how much to steer 
        // (the car steers more gently at top speed)
        float currentSteerRange = Mathf.Lerp(steeringRange, steeringRangeAtMaxSpeed, speedFactor);

		
// Check whether the user input is in the same direction 
        // as the car's velocity
        bool isAccelerating = Mathf.Sign(vInput) == Mathf.Sign(forwardSpeed);


// Apply steering to Wheel colliders that have "Steerable" enabled
		foreach (WheelControl wheel in wheels)
        {
            // Every wheel starts each frame at this value. Only motorized wheels get it
            // overwritten while accelerating.
            wheel.WheelCollider.motorTorque = 1f;

            if (wheel.steerable)
             {
                 wheel.WheelCollider.steerAngle = hInput * currentSteerRange;
             }
			 
			 
 // Accelerate when the user is pressing the correct arrow key
            if (isAccelerating)
             {
        
         if (wheel.motorized)
                 {
                     wheel.WheelCollider.motorTorque = vInput * currentMotorTorque;
                 }
               
               wheel.WheelCollider.brakeTorque = 0;
             }
             else
             { 
                // Input against the direction of travel brakes in proportion to how hard it is
                // pressed and cuts the drive torque.
                wheel.WheelCollider.brakeTorque = Mathf.Abs(vInput) * brakeTorque;
                 wheel.WheelCollider.motorTorque = 0;
              }

}

        }
}
