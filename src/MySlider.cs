/*
 * Each frame sets Health to the SpeedTracker leftDistance plus the AnimationTimer2 DeltaHealth,
 * both read from Horse. It shows Health on mSlider and picks a warning for HealthNotice.
 */
using UnityEngine;
using UnityEngine.UI;

public class MySlider : MonoBehaviour
{
    public Slider mSlider;
    private float SliderNumber;
    public GameObject Horse;
    public float Health;
    public float DeltaHealth;
    public Text HealthNotice;

    // Start is called before the first frame update
    void Start()
    {
        Health = 5;
        DeltaHealth = 0;
        HealthNotice.text="";
    }

    // Update is called once per frame
    void Update()
    
    {

      
        
        SpeedTracker SpeedTrackerScript = Horse.GetComponent<SpeedTracker>();
        AnimationTimer2 AnimationTimerScript = Horse.GetComponent<AnimationTimer2>();

        DeltaHealth = AnimationTimerScript.DeltaHealth;
         
        //get left distance from other script
        Health = SpeedTrackerScript.leftDistance + DeltaHealth;
         
        mSlider.value = Health;
        SliderNumber = mSlider.value;

          // At exactly 5, the slider is set to 0 instead of the health value.
          if(Health == 5)
         {
            mSlider.value = 0;
         }

        // message for slider
           if(Health < 2.5f)
         {
            // Later checks overwrite earlier ones, so Health 1.0 ends on "Horse is tired". At
            // exactly 2.5, the text last set stays.
            HealthNotice.text = "Find Recovery Ranch";
         }

         if(Health < 1.25f)
         {
            HealthNotice.text = "Horse is tired";
         }

         if(Health < 0.25f)
         {
            HealthNotice.text = "Horse is worn down";
         }

          if(Health > 2.5f)
         {
            HealthNotice.text = "";
         }
    }
}
