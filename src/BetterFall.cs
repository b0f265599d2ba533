/*
 * Makes a Rigidbody fall faster than it rises by adding extra gravity only while it moves
 * downward.
 */
using UnityEngine;

public class BetterFall : MonoBehaviour {

    public Rigidbody Player;
    public float fallMultiplier = 2.5f;

    void Update()
    {
        if (Player.velocity.y < 0)
        {
            // With fallMultiplier 2.5 this adds 1.5 g, so falls accelerate at 2.5 g in total.
            Player.velocity += Vector3.up * Physics.gravity.y * (fallMultiplier - 1) * Time.deltaTime;
        }
    }
}
