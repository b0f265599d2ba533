/*
 * Spawns four copies of the Target prefab at start, each rotated 90 degrees about x, stepped 20
 * units along both x and z starting from (500, 100, 1300).
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CreateTargets : MonoBehaviour
{
    private float delayTime = 2.5f;
    // Start is called before the first frame update
   void Start()
   {
       GameObject Target1 = Instantiate(Target, new Vector3(500, 100, 1300), Quaternion.Euler(90, 0, 0));
       // Every copy gets the same name "Target", which replaces the "(Clone)" suffix Instantiate
       // adds.
       Target1.name = "Target" ;
       GameObject Target2 = Instantiate(Target, new Vector3(520, 100, 1320), Quaternion.Euler(90, 0, 0));
       Target2.name = "Target" ;
       GameObject Target3 = Instantiate(Target, new Vector3(540, 100, 1340), Quaternion.Euler(90, 0, 0));
       Target3.name = "Target" ;
       GameObject Target4 = Instantiate(Target, new Vector3(560, 100, 1360), Quaternion.Euler(90, 0, 0));
       Target4.name = "Target" ;
       
   }

   public GameObject Target;
  
}
