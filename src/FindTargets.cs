/*
 * Every frame casts a 2000-unit ray from the camera through the screen centre, draws it in the
 * Scene view and logs the tag of the first collider it hits.
 */
using UnityEngine;

public class FindTargets : MonoBehaviour {

   Camera playersCamera;
   Ray rayFromPlayer;
   RaycastHit hit;


    void Start()
    {

        playersCamera = GetComponent<Camera>();

        


    }

	// Update is called once per frame
	void Update () {

           // Integer division picks the centre pixel, rounding down for odd screen sizes.
           rayFromPlayer = playersCamera.ScreenPointToRay(new Vector3 (Screen.width/2, Screen.height/2,0));


           Debug.DrawRay(rayFromPlayer.origin,rayFromPlayer.direction * 2000, Color.red);

        // With no hit, nothing is logged.
        if(Physics.Raycast(rayFromPlayer, out hit, 2000))
        {
             
            Debug.Log("The object "+ " " + hit.collider.gameObject.tag+ "  " + "is in front of Player");
        }


	}
    
   
}
