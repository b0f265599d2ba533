/*
 * Reports a distance and a score for a target inside this object's trigger, writing both into two
 * UI Text fields on every physics step of the overlap. For colliders tagged "target", the name
 * picks one of five inspector-assigned targets, and the distance is measured to that assigned
 * object, not to the collider's own object. For "RandomTarget" colliders it is measured to the
 * colliding object itself. Leaving either kind of collider resets both texts and the seen name.
 */
using UnityEngine;
using UnityEngine.UI;

public class FindTargetCone2 : MonoBehaviour
{
    public float Range;
    public float BullsEye;
    public Text BullsEyeScore;
    public Text RangeValue;
    public bool TargetNrange;

    public GameObject Target1;
    public GameObject Target2;
    public GameObject Target3;
    public GameObject Target4;
    public GameObject Target5;
    GameObject NewTarget;

    public string SeeTargetName;

    // Start is called before the first frame update
    void Start()
    {
        TargetNrange = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag.Equals("target"))
        {
            TargetNrange = true;
            string name = collision.gameObject.name;
            SeeTargetName = name;

            // A "target" collider with any other name still sets TargetNrange and SeeTargetName
            // but leaves both texts as they were.
            if (name == "Target1H")
            {
                Range = Vector3.Distance(transform.position, Target1.transform.position);
                // Mathf.Round goes to the nearest whole number, with .5 going to the even
                // neighbour, so 36.6 becomes 37.
                Range = Mathf.Round(Range);

                RangeValue.text = Range + " yards to " + name;

                // The score is 2500 per unit of range: 37 gives 92500, which the "#,#" format
                // shows as "92,500" using the current culture's separator. A range of 0 formats as
                // an empty string.
                BullsEye = 2500 * Range;
                BullsEyeScore.text = BullsEye.ToString("#,#");

            }

            if (name == "Target2H")
            {
                Range = Vector3.Distance(transform.position, Target2.transform.position);
                Range = Mathf.Round(Range);

                RangeValue.text = Range + " yards to " + name;

                BullsEye = 2500 * Range;
                BullsEyeScore.text = BullsEye.ToString("#,#");
            }

            if (name == "Target3H")
            {
                Range = Vector3.Distance(transform.position, Target3.transform.position);
                Range = Mathf.Round(Range);

                RangeValue.text = Range + " yards to " + name;

                BullsEye = 2500 * Range;
                BullsEyeScore.text = BullsEye.ToString("#,#");
            }

            if (name == "Target4H")
            {
                Range = Vector3.Distance(transform.position, Target4.transform.position);
                Range = Mathf.Round(Range);

                RangeValue.text = Range + " yards to " + name;

                BullsEye = 2500 * Range;
                BullsEyeScore.text = BullsEye.ToString("#,#");
            }

            if (name == "Target5H")
            {
                Range = Vector3.Distance(transform.position, Target5.transform.position);
                Range = Mathf.Round(Range);

                RangeValue.text = Range + " yards to " + name;

                BullsEye = 2500 * Range;
                BullsEyeScore.text = BullsEye.ToString("#,#");
            }





        }

        if (collision.gameObject.tag.Equals("RandomTarget"))
        {
            TargetNrange = true;
            string name = collision.gameObject.name;
            // The distance is taken to the collider's own object, so this branch needs no
            // inspector field per target.
            NewTarget = collision.gameObject;
            SeeTargetName = name;

            Range = Vector3.Distance(transform.position, NewTarget.transform.position);
            Range = Mathf.Round(Range);
            RangeValue.text = Range + " yards to " + name;

            BullsEye = 2500 * Range;
            BullsEyeScore.text = BullsEye.ToString("#,#");
        }






    }



    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("target"))
        {
            TargetNrange = false;
            // Both tags reset the texts in the same way.
            RangeValue.text = "No Targets";
            SeeTargetName = "Nothing";
            BullsEyeScore.text = "";
        }


        if (collision.gameObject.tag.Equals("RandomTarget"))
        {
            TargetNrange = false;
            RangeValue.text = "No Targets";
            SeeTargetName = "Nothing";
            BullsEyeScore.text = "";
        }


    }
}
