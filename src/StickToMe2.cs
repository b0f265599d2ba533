using UnityEngine;

public class StickToMe2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     private bool hasJoint;
    void OnCollisionEnter(Collision collision)
    {
       
     // Only the first object that has a Rigidbody is jointed; static colliders are ignored.
     if (collision.gameObject.GetComponent<Rigidbody>() && !hasJoint)
        {
            gameObject.AddComponent<FixedJoint>();
            gameObject.GetComponent<FixedJoint>().connectedBody = collision.rigidbody;
            hasJoint = true;
        }
    }
}
