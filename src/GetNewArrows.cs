using System.Collections.Generic;
using UnityEngine;


public class GetNewArrows : MonoBehaviour
{
    public float delay = 3; // delay of 3 seconds
    public GameObject GetArrowsButton;
    [SerializeField] public bool GotNewArrows;
    private List<GameObject> currentCollisions = new List<GameObject>();
    private float timer;
    public float temp_delay;
    public bool Hold;

    // Start is called before the first frame update
    void Start()
    {
     // The button stays hidden until a pickup trigger is entered.
     GetArrowsButton.SetActive(false); 

     GotNewArrows = false;

    }

    // Update is called once per frame
    void Update()
    {
            if(GotNewArrows && Hold)
            {
   
            // Runs only while both flags are set. Clearing them after the delay means GotNewArrows
            // stays true for about delay seconds after leaving a pickup.
            timer += Time.deltaTime; // add to the delay timer

            if (timer > delay)
            {
                GotNewArrows = false;
                Hold  = false; // done holding button for now

                timer = 0; // reset timer
            }
         
            }
    }
   void OnTriggerEnter(Collider collision)
    {
      // Needs a trigger collider. Only objects tagged "NewArrow" or "Bucket" count as pickups.
      if(collision.gameObject.tag.Equals("NewArrow") || collision.gameObject.tag.Equals("Bucket"))
       {
          
        // Entries are never removed, so re-entering the same pickup adds it again.
        currentCollisions.Add(collision.gameObject);
       
        foreach (var currentCollision in currentCollisions)
            {
                print(currentCollision.name);
            }


        GetArrowsButton.SetActive(true);
        // Entering a pickup cancels any pending GotNewArrows from an earlier one.
        GotNewArrows = false; // reconfirm that you are not supposed to get new arrows either

        }
    }

    void OnTriggerExit(Collider collision)
    {
 
        if(collision.gameObject.tag.Equals("NewArrow") || collision.gameObject.tag.Equals("Bucket"))
       {

        // Leaving any pickup deactivates every pickup entered so far, not just this one.
        foreach (var currentCollision in currentCollisions)
            {
             currentCollision.SetActive(false) ;
            }
        
        
        // Starts the hold timer in Update.
        GotNewArrows = true;
        Hold  = true; // hold value for timer with deactivation...

        GetArrowsButton.SetActive(false);

        }
        if(collision.gameObject.tag.Equals("NewArrow"))
        {

        foreach (var currentCollision in currentCollisions)
            {
             currentCollision.SetActive(false) ;
            }

        GotNewArrows = true;
        Hold  = true;

        GetArrowsButton.SetActive(false);
    }
        if(collision.gameObject.tag.Equals("Bucket"))
       {
        foreach (var currentCollision in currentCollisions)
            {
             currentCollision.SetActive(false) ;
            }

       }

    }
}
