/*
 * Spawns spear projectiles from the launcher with the same cooldown, pause and CanShoot gating as
 * FireArrow, and shows how many have been thrown. Fire hides the held spear object before checking
 * the cooldown, so it is hidden even when no spear is launched. Only Start here shows it. Its
 * static fliteFlag and Shot belong to this class, separate from FireArrow's.
 */
using UnityEngine;
using UnityEngine.UI;


public class FireSpear : MonoBehaviour {

	 public float checkTarget = 1;

     
    //MyArcher
    public GameObject Projectile;
    public GameObject launcher;
    bool ShootOK;
    public GameObject Archer;      //Player collider
    public GameObject spear;
    public float SetShotDelay;
    float Delay;
    public float ArrowsShot;
    public float prefabThrowingForce = 5f;
    public float arrowRotationX = 90;
    public float arrowRotationY = 90;
    public float arrowRotationZ = 90;

    public Text TotalArrowsShot; 


    float tempCheckTarget;
    public static bool fliteFlag;
    public static bool Shot;
	void Start () {

		Delay = SetShotDelay;
        spear.SetActive(true);


	}
	
	// Update is called once per frame
	void Update () {

        ShootOK = Archer.GetComponent<RangeArcherShooting>().CanShoot;

        // Plain ToString shows 0 as "0".
        TotalArrowsShot.text = ArrowsShot.ToString();


        // With checkTarget 1, the pause lasts about one second after each throw before the
        // cooldown runs.
        if (fliteFlag == true)
               {
               tempCheckTarget = tempCheckTarget + Time.deltaTime;
               }

               if (tempCheckTarget > 0)
               { 
               fliteFlag = false;
               }


    

        // Shot stays true from a throw until the first frame of the cooldown.
        if (Delay > 0 && fliteFlag == false)
               {
               Delay = Delay - Time.deltaTime;
               Shot = false;
               }

    }


    public void Fire()
    {

        spear.SetActive(false);

              // Requires the cooldown to have passed zero and CanShoot to be true.
              if (   Delay < 0 && ShootOK == true)

               {

                tempCheckTarget = checkTarget * -1;


                if (tempCheckTarget > 0)
               { 
               fliteFlag = false;
               }
               if (tempCheckTarget <= 0 )
               {
               fliteFlag = true;
               }


				GameObject NewSpear = Instantiate(Projectile, launcher.transform.position, launcher.transform.rotation);


               NewSpear.transform.Rotate(arrowRotationX, arrowRotationY, arrowRotationZ);

				// Applied once as ForceMode.Force, so the speed gained is force times fixed step
				// over mass.
				NewSpear.GetComponent<Rigidbody>().AddForce(launcher.transform.forward * prefabThrowingForce);

				NewSpear.GetComponent<Rigidbody>().useGravity = true;
				ArrowsShot += 1;
				Delay = SetShotDelay;


				Shot = true;
		
				}

    }

}
