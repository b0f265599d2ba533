/*
 * Each frame reads Health from the MySlider component on Player_Canvas. While Health is below
 * 4.99, it adds frame time to separate eat, drink and sleep accumulators whenever animator layer 1
 * is in the matching "Eat", "Drink" or "Sleep Loop" state. DeltaHealth is the summed time divided
 * by RecoveryFactor. MySlider reads DeltaHealth back from the horse to build its Health, so the
 * two scripts feed each other every frame.
 */
using UnityEngine;

public class AnimationTimer2 : MonoBehaviour
{
  public Animator m_Animator;
   private float Eat_elapsedTime;
   private float Drink_elapsedTime;
   private float Sleep_elapsedTime;
   public float DeltaHealth;
   public float RecoveryFactor = 5;
   public GameObject Player_Canvas;
   public float Health;

    // Start is called before the first frame update
    void Start()
    {

        Eat_elapsedTime = 0f;
        Drink_elapsedTime = 0f;
        Sleep_elapsedTime = 0f;

    }

    // Update is called once per frame
    void Update()
    {
        MySlider MySliderScript = Player_Canvas.GetComponent<MySlider>();
 
        Health = MySliderScript.Health;



        //Start timer
            if(Health<4.99f)
            {
                   if (m_Animator.GetCurrentAnimatorStateInfo(1).IsName("Eat") )
            {
                
                    Eat_elapsedTime += Time.deltaTime;
            }

              if (m_Animator.GetCurrentAnimatorStateInfo(1).IsName("Drink") )
            {
                
                    Drink_elapsedTime += Time.deltaTime;
            }

              if (m_Animator.GetCurrentAnimatorStateInfo(1).IsName("Sleep Loop") )
            {
                
                    Sleep_elapsedTime += Time.deltaTime;
            }
            
            // Example: 3 s eating plus 2 s drinking with RecoveryFactor 5 gives a DeltaHealth of
            // 1.
            DeltaHealth = (Sleep_elapsedTime+Drink_elapsedTime+Eat_elapsedTime)/RecoveryFactor;

            }


            if(Health>=4.99f)
            {
                DeltaHealth = (Sleep_elapsedTime+Drink_elapsedTime+Eat_elapsedTime)/RecoveryFactor;
            }
            
    }

   

}
