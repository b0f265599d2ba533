using UnityEngine;
 
/// <summary>
/// Applies its own gravity force each physics step in place of Unity's built-in gravity.
/// </summary>
public class StayGounded : MonoBehaviour
{
    public Rigidbody MyPlayer;
    public float TransForce = 10f;
    public float otherForce = 1f;
    public bool useGravity = true;
    void Awake()
    {
        MyPlayer = GetComponent<Rigidbody>();        
    }
    // Start is called before the first frame update
    void Start()
    {
        // A single push at start, using the default Force mode.
        MyPlayer.AddForce(otherForce, -TransForce, otherForce);
    }
    void FixedUpdate()
    {
        // Built-in gravity is switched off on every physics step, so the body is only pulled down
        // while useGravity is true.
        MyPlayer.useGravity = false;
        if (useGravity)
        {
            MyPlayer.AddForce(Physics.gravity * MyPlayer.mass);
        }
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
