/*
 * Each frame moves Pointer to Rider's x and z at the fixed height ylevel, keeping those
 * coordinates in xm and zm.
 */
using UnityEngine;

public class MoveRiderPointer : MonoBehaviour
{
    public GameObject Pointer;
    public GameObject Rider;
    public float ylevel;

    public float xm;
    public float zm;


    // Update is called once per frame
    void Update()
    {
        Vector3 pos = Rider.transform.position;

        xm = pos.x;
        zm = pos.z;

        Pointer.transform.position = new Vector3(xm, ylevel, zm);
    }
}
