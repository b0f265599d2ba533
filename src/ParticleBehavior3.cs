/*
 * Keeps a rigidbody projectile pointed along its velocity every frame until it collides with an
 * object carrying one of the listed tags, after which Update stops turning it.
 */
using UnityEngine;

public class ParticleBehavior3 : MonoBehaviour
{

    bool hitSomething;

    // Start is called before the first frame update
    void Start()
    {
        hitSomething = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (hitSomething == false)
        {
            // LookAt points local forward along the velocity, and the 90-degree turn about local X
            // then puts the local up axis along the velocity instead.
            transform.LookAt(transform.position + GetComponent<Rigidbody>().velocity);
            transform.Rotate(90, 0, 0);
        }
    }

    void OnCollisionEnter(Collision target)
    {
        // Once set, the flag is never cleared, and hits on objects with other tags leave the
        // projectile turning.
        if (target.gameObject.tag.Equals("target")) hitSomething = true;

        if (target.gameObject.tag.Equals("ground")) hitSomething = true;

        if (target.gameObject.tag.Equals("TerrainA")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainB")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainC")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainD")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainE")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainF")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainG")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainH")) hitSomething = true;
        if (target.gameObject.tag.Equals("TerrainI")) hitSomething = true;

    }
}
