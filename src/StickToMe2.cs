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
       
     // Only objects that have a Rigidbody are jointed; static colliders are ignored.
     if (collision.gameObject.GetComponent<Rigidbody>())
        {
            gameObject.AddComponent<FixedJoint>();
            gameObject.AddComponent<FixedJoint>().connectedBody = gameObject.GetComponent<FixedJoint>().connectedBody = collision.rigidbody;
        }
    }
}
