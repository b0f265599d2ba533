/*
 * Shows the distance from this object to a target inside its trigger as rounded yards, plus a
 * bull's-eye score of 500 per unit of distance. Leaving the trigger resets both texts.
 * OnTriggerStay runs every physics step during the overlap, so the readout follows movement. The
 * target is matched by GameObject name to one of five assigned fields. A target-tagged object with
 * any other name sets TargetNrange and SeeTargetName but updates no text.
 */
using UnityEngine;
using UnityEngine.UI;


public class FindTargetCone : MonoBehaviour {

    public float Range;
    public float BullsEye;
    public Text BullsEyeScore;
    public Text RangeValue;
    /// <summary>
    /// Set true while a target overlaps and false on any target's exit; with two targets inside,
    /// one leaving clears it until the other's next stay call.
    /// </summary>
    public bool TargetNrange;

    public GameObject Target1;
      public GameObject Target2;
        public GameObject Target3;
          public GameObject Target4;
            public GameObject Target5;

    public string SeeTargetName;
  
	void Start () {

        TargetNrange = false;
        

	}


    void OnTriggerStay(Collider collision)
    {


     

        if (collision.gameObject.tag.Equals("target"))
        {

            TargetNrange = true;
                      
            string targetName = collision.gameObject.name;

            SeeTargetName = targetName;

            // Name matching is exact and case-sensitive, and each branch measures to the assigned
            // field's position, not to the collider that triggered it.
            if(targetName== "Target1")
            {  Range = Vector3.Distance(gameObject.transform.position, Target1.transform.position);
            // Mathf.Round rounds halves to even: 12.4 gives 12, so "12 yards to Target1" and a
            // score of 6000, shown as "6,000".
            Range= Mathf.Round(Range);

            RangeValue.text = Range.ToString() + " yards" + " to " + targetName;
            BullsEye = 500 * Range;

            // The "#,#" format prints 0 as an empty string, so a rounded distance of 0 leaves the
            // score blank.
            BullsEyeScore.text = BullsEye.ToString("#,#");
            }

                    if(targetName== "Target2")
            {  Range = Vector3.Distance(gameObject.transform.position, Target2.transform.position);
             Range= Mathf.Round(Range);

            RangeValue.text = Range.ToString() + " yards" + " to " + targetName;
            BullsEye = 500f * Range;
            BullsEyeScore.text = BullsEye.ToString("#,#");
            }

                    if(targetName== "Target3")
            {  Range = Vector3.Distance(gameObject.transform.position, Target3.transform.position);
            Range= Mathf.Round(Range);

            RangeValue.text = Range.ToString() + " yards" + " to " + targetName;
            BullsEye = 500 * Range;
            BullsEyeScore.text = BullsEye.ToString("#,#");
            }

                       if(targetName== "Target4")
            {  Range = Vector3.Distance(gameObject.transform.position, Target4.transform.position);
            Range= Mathf.Round(Range);

            RangeValue.text = Range.ToString() + " yards" + " to " + targetName;
            BullsEye = 500 * Range;
            BullsEyeScore.text = BullsEye.ToString("#,#");
            }

                       if(targetName== "Target5")
            {  Range = Vector3.Distance(gameObject.transform.position, Target5.transform.position);
            Range= Mathf.Round(Range);

            RangeValue.text = Range.ToString() + " yards" + " to " + targetName;
            BullsEye = 500 * Range;
            BullsEyeScore.text = BullsEye.ToString("#,#");
            }
        }
    }

    void OnTriggerExit (Collider collision)
    {


     

        if (collision.gameObject.tag.Equals("target"))
        {

            

            TargetNrange = false;
      

            // These are the resting texts until a target is in range again.
            RangeValue.text = "No Targets";

              SeeTargetName = "Nothing";

              BullsEyeScore.text = "";
        }
    }
}
