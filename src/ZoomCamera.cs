/*
 * ZoomIn and ZoomOut set the field of view of cam to defaultFov times a factor, so each call sets
 * an absolute value and repeated calls do not stack.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour
{
  public Camera cam;
  public Camera SceneCamera;
  public Camera PlayerCamera;
  public Camera ShootingCamera;
  public Camera TargetCamera;
  public GameObject Zoom;

  public float defaultFov = 30f;  
  public float ZoomInFactor = 0.5f;
  public float ZoomOutFactor = 2f;
   
    // Start is called before the first frame update
    void Start()
    {
        
    }
      public void ZoomIn()
      {
        
      
        // With the defaults, 30 × 0.5 gives 15 degrees; ZoomOut gives 60.
        cam.fieldOfView = defaultFov*ZoomInFactor;
      }

      public void ZoomOut()
      {
        cam.fieldOfView = defaultFov*ZoomOutFactor;
      }
}
