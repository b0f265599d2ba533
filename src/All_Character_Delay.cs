using UnityEngine;

public class All_Character_Delay : MonoBehaviour
{
    public float timeRemaining = 10;
    
   
    public GameObject MyGuy;
    public GameObject OtherGuys;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
            // Keeps counting down past zero into negative values.
            timeRemaining -= Time.deltaTime;
    }
}
