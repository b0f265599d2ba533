/*
 * Spawns arrow projectiles from the launcher when Fire is called, gated by a cooldown and by
 * CanShoot on the Archer's RangeArcherShooting. Update reads that flag and GotNewArrows each
 * frame, runs the cooldown, refills arrows and shows the count. After each shot, fliteFlag pauses
 * the cooldown for about checkTarget seconds. The static fliteFlag and Shot are shared by every
 * FireArrow instance.
 */
using UnityEngine;
using UnityEngine.UI;


public class FireArrow : MonoBehaviour {

	 public float checkTarget = 1;

     
    //MyArcher
    public GameObject Projectile;
    public GameObject launcher;
    bool ShootOK;
    public GameObject Archer;      //Player collider
    public float SetShotDelay;
    float Delay;
    public float ArrowsShot;
    public float ArrowsLeft;
    public GameObject FindArrowCollider;
    public bool GotArrows;
    public float prefabThrowingForce = 5f;
    public float arrowRotationX = 90;
    public float arrowRotationY = 90;
    public float arrowRotationZ = 90;
    public Text TotalArrowsLeft;
    int ProjectileNumber;



    float tempCheckTarget;
    public static bool fliteFlag;
    public static bool Shot;
	void Start () {

		Delay = SetShotDelay;
        ArrowsLeft = 5;
        ArrowsShot = 0;
        fliteFlag = false;
        ProjectileNumber = 0;


	}
	
	// Update is called once per frame
	void Update () {

        // Polled each frame, so Fire uses the value from the latest Update.
        ShootOK = Archer.GetComponent<RangeArcherShooting>().CanShoot;
        GotArrows = FindArrowCollider.GetComponent<GetNewArrows>().GotNewArrows;

        // After a shot with checkTarget 1, tempCheckTarget starts at -1 and passes 0 after about a
        // second, which clears the flag.
        if (fliteFlag == true)
               {
               tempCheckTarget = tempCheckTarget + Time.deltaTime;
               }

               if (tempCheckTarget > 0)
               { 
               fliteFlag = false;
               }


    

        // The cooldown runs only after the pause, and Shot stays true until then; with checkTarget
        // 1 and SetShotDelay 0.5, the next Fire succeeds about 1.5 s after the last.
        if (Delay > 0 && fliteFlag == false)
               {
               Delay = Delay - Time.deltaTime;
               Shot = false;
               }

        // Adds 5 and clamps at 5, so any count from 0 to 5 becomes 5 in one frame.
        if(GotArrows == true)
        {
            ArrowsLeft += 5;
            if(ArrowsLeft > 5)
                {ArrowsLeft = 5;}
        }

        // "#,#" renders 0 as empty text, so the counter goes blank instead of showing 0.
        TotalArrowsLeft.text = ArrowsLeft.ToString("#,#"); 
    }


    public void Fire()
    {


              // Delay must count past zero; calls during the cooldown or while CanShoot is false
              // do nothing.
              if (   Delay < 0 && ShootOK == true)

               {

                // A negative checkTarget makes this positive, so no pause is started.
                tempCheckTarget = checkTarget * -1;

                if (tempCheckTarget > 0)
               { 
               fliteFlag = false;
               }
               if (tempCheckTarget <= 0 )
               {
               fliteFlag = true;
               }
               ProjectileNumber +=1;


				GameObject NewArrow = Instantiate(Projectile, launcher.transform.position, launcher.transform.rotation);
                NewArrow.name = "Arrow";
				NewArrow.tag = "ArrowHit";

               // Rotates in the arrow's local axes after spawning; flight direction comes from
               // launcher.forward below, not from this rotation.
               NewArrow.transform.Rotate(arrowRotationX, arrowRotationY, arrowRotationZ);

				// Default ForceMode.Force applied once: with force 5, mass 1 and a 0.02 s fixed
				// step, the arrow gains 0.1 units/s.
				NewArrow.GetComponent<Rigidbody>().AddForce(launcher.transform.forward * prefabThrowingForce);

				NewArrow.GetComponent<Rigidbody>().useGravity = true;
				ArrowsShot += 1;
                ArrowsLeft -= 1;
				Delay = SetShotDelay;

				Shot = true;
		
				}

    }


}
