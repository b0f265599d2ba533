using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guarantees that the GetComponent call in Awake finds a controller.
/// </summary>
[RequireComponent(typeof(CharacterController))] // just ensures a character controller gets added onto object

public class Wander : MonoBehaviour {

    public float speed = 5.0f;
    /// <summary>
    /// Serves both as the seconds between new headings and as the Slerp rate in Update.
    /// </summary>
    public float directionChangeInterval = 1;
    public float maxHeadingChange = 30;

    CharacterController controller; // we need a controller for this...
    float heading;
    Vector3 targetRotation;

    void Awake()
    {
        // we grab the controller variable...
        controller = GetComponent<CharacterController>();

        // easier to store the maths required for just rotating in the y
        heading = Random.Range(0, 360);
        // Only the Y angle is set, so the creature stays upright while it turns.
        transform.eulerAngles = new Vector3(0, heading, 0);

        // this coroutine just calculates the headings...
        StartCoroutine(NewHeading());
    }

/// Bounce off walls.

void Bounce()
{
    // Randomize Angle
    // Random angle between 0 and 360...
    heading = Random.Range(0, 360);
    transform.eulerAngles = new Vector3(0, heading, 0);

    // force an update to the all the degree variables so we are not stuck "off on a tangent"
    // causing us to be stuck on walls
    NewHeadingRoutine();
}

 /// Update rotation, calculate vector forward, apply movement.

void Update()
{
    // A.
    // Slerp rotations - smooth move between values (from - to, speed)
    transform.eulerAngles = Vector3.Slerp(transform.eulerAngles, targetRotation, Time.deltaTime * directionChangeInterval);

    // B.
    // making a direction variable and setting it relative to the transform
    Vector3 forward = transform.TransformDirection(Vector3.forward);
    
    // C.
    // Move the controller with a vector value * forward, by the speed we set up top...
    controller.SimpleMove(forward * speed);
}

 /// Calculates a new direction to move towards.

IEnumerator NewHeading()
{
    while (true)
    {
        // The first heading is picked at once, before the first wait.
        NewHeadingRoutine();

        /// you can make the wait between directions vary by replacing the directionChangeInterval variable with numbers
        yield return new WaitForSeconds(directionChangeInterval);
    }
}
 /// <summary>
 /// Fires only for contacts made while the controller moves, here through SimpleMove.
 /// </summary>
 void OnControllerColliderHit(ControllerColliderHit hit)
 { // Detect Contact
            // The wall object must carry the "Wall" tag, or the creature slides along it instead
            // of turning.
            if(hit.gameObject.tag == "Wall"){
                Debug.Log ("Damn I just hit the Wall");
                Bounce();
            }
  }

 /// New heading.

void NewHeadingRoutine()
{
    // Clamping keeps the target within 0 to 360. With heading 10 and a change of 30, the range is
    // 0 to 40 rather than -20 to 40.
    var floor = Mathf.Clamp(heading - maxHeadingChange, 0, 360);
    var ceil = Mathf.Clamp(heading + maxHeadingChange, 0, 360);
    // The float overload of Random.Range includes both ends.
    heading = Random.Range(floor, ceil);
    targetRotation = new Vector3(0, heading, 0);

}

}
