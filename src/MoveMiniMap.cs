/*
 * Each frame places Sphere at Rider's x and z at the fixed height ylevel, and exposes Rider's
 * position in xm, ym and zm.
 */
using UnityEngine;

public class MoveMiniMap : MonoBehaviour
{

    public GameObject Sphere;
    public GameObject Rider;
    public float ylevel;

    public float xm;
    public float ym;
    public float zm;

    void Alert()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = Rider.transform.position;

        xm = pos.x;
        ym = pos.y;
        zm = pos.z;



        Sphere.transform.position = new Vector3(xm, ylevel, zm);
    }
}
