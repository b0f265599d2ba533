using UnityEngine;

public class TouchInput : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //This is for any kind of controller...
         Input.GetAxis ("Mouse X");
         Input.GetAxis ("Mouse Y");

        //This is for touch screens...              
        if (Input.touchCount > 0)
        {
            // Reads only the first touch. The touchCount check guarantees that touches[0] exists.
            _ = Input.touches[0].deltaPosition.x;
            _ = Input.touches[0].deltaPosition.y;
        }

    }
}
