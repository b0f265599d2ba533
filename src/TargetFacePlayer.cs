using UnityEngine;

public class TargetFacePlayer : MonoBehaviour
{
    public GameObject player;
    public float rotateX;
    public float rotateY;
    public float rotateZ;

    public float delay;
    private float timer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
        // Turns the forward axis toward the player every frame. The player must be assigned or
        // this throws.
        transform.LookAt(player.transform.position);
            
    }
}
