/*
 * Shows the rounded distance, and a score of 2500 per unit, for any collider tagged "target"
 * inside this object's trigger. The distance is measured to the colliding object itself, and both
 * texts are blanked when that collider leaves.
 */
using UnityEngine;
using UnityEngine.UI;


public class FindTargetCone3 : MonoBehaviour
{
    public float Range;
    public float BullsEye;
    public Text BullsEyeScore;
    public Text RangeValue;
    public bool TargetNrange;

    GameObject NewTarget;

    public string SeeTargetName;

    // Start is called before the first frame update
    void Start()
    {
        TargetNrange = false;
    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag.Equals("target"))
        {
            TargetNrange = true;
            string name = collision.gameObject.name;
            NewTarget = collision.gameObject;
            SeeTargetName = name;

            Range = Vector3.Distance(transform.position, NewTarget.transform.position);
            Range = Mathf.Round(Range);

            RangeValue.text = Range + " yards to " + name;

            BullsEye = 2500 * Range;
            // With a range of 0 the "#,#" format gives an empty string, the same as the cleared
            // state.
            BullsEyeScore.text = BullsEye.ToString("#,#");

        }
    }



    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("target"))
        {
            TargetNrange = false;
            RangeValue.text = "";
            SeeTargetName = "Nothing";
            BullsEyeScore.text = "";
        }


    }
}
