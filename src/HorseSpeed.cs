/*
 * Each frame reads PercentleftDistance from the SpeedTracker on Horse and sets horseAnimator speed
 * and HorseSpeedMult in steps: 1 at 25 or more, 0.75 below 25, and 0.5 below 10.
 */
using UnityEngine;

public class HorseSpeed : MonoBehaviour
{
    public GameObject Horse;
    public float PercentleftDistance;
    public float HorseSpeedMult;
    public Animator horseAnimator;
    

    // Start is called before the first frame update
    void Start()
    {
        var speedAnimate = GetComponent<Animator>();
        speedAnimate.speed = 1f; //start standard horse speed
    }

    // Update is called once per frame
    void Update()
    {

        SpeedTracker SpeedTrackerScript = Horse.GetComponent<SpeedTracker>();
        
       PercentleftDistance = SpeedTrackerScript.PercentleftDistance;
         

        if(PercentleftDistance<25f)
        {
          horseAnimator.speed = 0.75f;
          HorseSpeedMult = 0.75f;
        }

          // A value of 5 first gets 0.75 from the check above, then this check overrides it with
          // 0.5; the else branch covers only 25 and up.
          if(PercentleftDistance<10f)
        {
          horseAnimator.speed = 0.5f;
          HorseSpeedMult = 0.5f;
        }
        else if(PercentleftDistance>=25f)
        {
        horseAnimator.speed = 1f;
        HorseSpeedMult = 1f;
        }
    }
}
