/*
 * Records the arrow object's local pose at start. MoveObject snaps it to the inspector-set local
 * position and Euler angles, and UnmoveObject restores the recorded pose.
 */
using UnityEngine;

public class MoveTheArrow : MonoBehaviour
{
    Vector3 originalPosition;
    Quaternion initialRotation;
    public GameObject MoveArrow;

    public float Newx;
    public float Newy;
    public float Newz;

    public float NewR;
    public float NewL;
    public float NewU;

    void Start()
    {
        // Captured once, so UnmoveObject returns to the start pose, not to the pose before the
        // last MoveObject.
        originalPosition = MoveArrow.transform.localPosition;
        initialRotation = MoveArrow.transform.localRotation;

    }
    void Update()
    {

    }

    public void MoveObject()
    {

        MoveArrow.transform.localPosition = new Vector3(Newx, Newy, Newz);

        
        // NewR, NewL and NewU are Euler degrees about x, y and z.
        MoveArrow.transform.localRotation= Quaternion.Euler(NewR, NewL, NewU);


    }
        public void UnmoveObject()
    {

         MoveArrow.transform.localPosition = originalPosition;
         MoveArrow.transform.localRotation = initialRotation;


    }
}
