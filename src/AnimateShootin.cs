/*
 * Plays a get-aim-shoot bow sequence on two Animators: OneGet, OneAim and OneShoot each give
 * anim's layer 1 full weight, zero layers 0 and 2, and set one of three bools on anim plus
 * BowAction on anim2. OneShoot also starts a countdown that Update runs down by frame time. When
 * the countdown expires, ShootWait restores the layer mix Start set up (only layer 2 at full
 * weight), clears BowAction and rearms the timer for the next shot.
 */
using UnityEngine;

public class AnimateShootin : MonoBehaviour
{
    public Animator anim;
    public Animator anim2;

    public GameObject theNPC;
    public GameObject Bow;

    /// <summary>
    /// animWeight0 keeps its default of 0 and animWeight1 is 1, so every SetLayerWeight call here
    /// turns a layer fully off or fully on.
    /// </summary>
    float animWeight0;
    float animWeight1 = 1f;

    public float LayerDelay;
    float MyDelay;
    bool shooting;

    // Start is called before the first frame update
    void Start()
    {
        anim.SetLayerWeight(0, animWeight0);
        anim.SetLayerWeight(1, animWeight0);
        anim.SetLayerWeight(2, animWeight1);

        shooting = false;
        MyDelay = LayerDelay;
    }

    // Update is called once per frame
    void Update()
    {
        // Only counts while a shot is pending; calling OneShoot again during the countdown does
        // not restart it, because MyDelay is reset only on expiry.
        if (shooting == true)
        {
            MyDelay -= Time.deltaTime;
            ShootWait();

        }
    }
    public void OneGet()
    {
        anim.SetLayerWeight(0, animWeight0);
        anim.SetLayerWeight(1, animWeight1);
        anim.SetLayerWeight(2, animWeight0);

        anim2.SetLayerWeight(0, animWeight1);

        anim.SetBool("GetArrow", true);
        anim.SetBool("AimArrow", false);
        anim.SetBool("ShootArrow", false);

        anim2.SetBool("BowAction", false);
    }
     public void OneAim()
    {
        anim.SetLayerWeight(0, animWeight0);
        anim.SetLayerWeight(1, animWeight1);
        anim.SetLayerWeight(2, animWeight0);

        anim2.SetLayerWeight(0, animWeight1);

        anim.SetBool("GetArrow", false);
        anim.SetBool("AimArrow", true);
        anim.SetBool("ShootArrow", false);

        anim2.SetBool("BowAction", true);
    }
    public void OneShoot()
    {
        shooting = true;

        anim.SetLayerWeight(0, animWeight0);
        anim.SetLayerWeight(1, animWeight1);
        anim.SetLayerWeight(2, animWeight0);

        anim2.SetLayerWeight(0, animWeight1);

        anim.SetBool("GetArrow", false);
        anim.SetBool("AimArrow", false);
        anim.SetBool("ShootArrow", true);

        anim2.SetBool("BowAction", false);
    }
    void ShootWait()
    {
        // With LayerDelay 0.5 at 60 frames per second, the layers switch back about 30 frames
        // after OneShoot.
        if (MyDelay <= 0)
        {
            anim.SetLayerWeight(0, animWeight0);
            anim.SetLayerWeight(1, animWeight0);
            anim.SetLayerWeight(2, animWeight1);

            anim2.SetLayerWeight(0, animWeight1);
            anim2.SetBool("BowAction", false);
            MyDelay = LayerDelay;
            shooting = false;

        }
    }
}
