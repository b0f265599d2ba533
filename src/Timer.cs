using UnityEngine;

/// <summary>
/// Counts up from Start and logs once the delay is reached.
/// </summary>
public class Timer : MonoBehaviour
{

    public float delay; //store the seconds you will wait
    private float timer; //store elapsed time

    // Start is called before the first frame update
    void Start()
    {
        timer = 0f; //reset timer
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime; //add to the delay timer

        // The timer is never reset, so once reached this logs every frame. A delay of 0 logs from
        // the first frame.
        if (timer >= delay) //check to see if timer is ready
        {
            Debug.Log("Hello");
        }
    }
}
