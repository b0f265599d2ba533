using UnityEngine;

public class HealthTimer : MonoBehaviour
{
    public float time;
    public float roundTimeSeconds;
    public float roundTimeMinutes;
    public bool timerIsRunning = false;

   
    // Start is called before the first frame update
    void Start()
    {
         time = 0f;
         timerIsRunning = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (timerIsRunning)
        {
            time += Time.deltaTime;
            // Whole seconds elapsed. For example, time 125.7 gives 125.
            roundTimeSeconds = Mathf.Floor(time);
            // 125 seconds gives 2 minutes. The seconds value stays the running total and is not
            // reduced by 60.
            roundTimeMinutes = Mathf.Floor(roundTimeSeconds/60);
        }
    }
}
