using UnityEngine;

public class MyHorseEat : MonoBehaviour
{
    
    /// <summary>
    /// Only a flag; nothing here changes the animation.
    /// </summary>
    public bool HorseEating;

    // Start is called before the first frame update
    void Start()
    {
        HorseEating = false;
    }

    /// <summary>
    /// Public so that UI events can call it.
    /// </summary>
    public void Eat()
    {
        HorseEating = true;
        
    }

      public void StopEat()
    {
        HorseEating = false;
        
    }
}
