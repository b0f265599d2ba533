using UnityEngine;

/// <summary>
/// Sits on the horse and counts the distance ridden. leftDistance is the stamina left on MySlider's
/// scale of 5; past the full-stamina distance it falls below 0, and MySlider adds the recovery to it.
/// PercentleftDistance is the same as a percent of 5, which HorseSpeed reads.
/// </summary>
public class SpeedTracker : MonoBehaviour
{
    /// <summary>
    /// How far the horse can go on full stamina.
    /// </summary>
    public float FullStaminaDistance = 1000f;
    public float RiddenDistance;
    public float leftDistance = 5f;
    public float PercentleftDistance = 100f;

    Vector3 lastPosition;

    void Start()
    {
        lastPosition = transform.position;
    }

    void Update()
    {
        RiddenDistance += Vector3.Distance(transform.position, lastPosition);
        lastPosition = transform.position;

        // For example, 400 of 1000 ridden leaves 3, which is 60 percent.
        leftDistance = 5f * (1f - RiddenDistance / FullStaminaDistance);
        PercentleftDistance = leftDistance / 5f * 100f;
    }
}
