using UnityEngine;

public class TransPosition : MonoBehaviour
{
    float Xpos;
    float Zpos;
    // Start is called before the first frame update
    void Start()
    {
       
         Xpos = Random.Range(75,-200);
         Zpos = Random.Range(-75,200);

        // Shifts x and z from the position placed in the scene. y is unchanged.
        transform.position += new Vector3(Xpos,0,Zpos);
    }

    

    // Update is called once per frame
    void Update()
    {
       
    }
    public void Trans()
    {
    }
}
