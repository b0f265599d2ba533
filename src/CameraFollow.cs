/*
 * Holds the camera at a fixed offset in the Player's local space and turns it to face the player
 * every frame.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public float vectorX;
    public float vectorY = 10;
    public float vectorZ = 100;

    public Vector3 camOffset;
    public GameObject Player;

    Transform target;

    void Start()
    {
        // Built once, so later edits to vectorX/Y/Z are ignored; (0,10,100) means 100 units along
        // the player's local +z, rotating with it.
        camOffset = new Vector3(vectorX, vectorY, vectorZ);
        target = Player.transform;
    }

    void Update()
    {
        transform.position = target.TransformPoint(camOffset);
        transform.LookAt(target);
    }
}
