/*
 * Tracks whether this object is inside a collider tagged "Limit", and which one, through
 * LimitNrange and SeeLimitName. Start shows only TerrainA and hides TerrainB to TerrainE. The
 * first time the object stays inside a Limit named "Limit_ac", it instantiates a copy of TerrainC
 * at (0, -15, 1000) and activates it. It then turns Finish on and NoFinish off, so the copy is
 * made only once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FindLimitCone2 : MonoBehaviour
{
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    private GameObject TerrainCc;
    public GameObject TerrainD;
    public GameObject TerrainE;
    public bool LimitNrange;
    public bool Finish;
    public bool NoFinish;
    public GameObject Up,Dn,Rt,Lt;
    public string SeeLimitName;


    // Start is called before the first frame update
    void Start()
    {
        LimitNrange = false;
      
        TerrainA.SetActive(true);

        TerrainB.SetActive(false);

        TerrainC.SetActive(false);

        TerrainD.SetActive(false);

        TerrainE.SetActive(false);

        Finish = false;

        NoFinish = true;
       
    }

    // Update is called once per frame
    void Update()
    {
      
    }
    void OnTriggerStay(Collider collision)
    {
        if(collision.gameObject.tag.Equals("Limit"))
        {
            LimitNrange = true;

            string nameSeen = collision.gameObject.name;

         SeeLimitName = nameSeen;
            
            if(nameSeen == "Limit_ac" && NoFinish)
            {
  
                // TerrainC itself stays inactive; the visible object is the clone held in
                // TerrainCc.
                TerrainCc = Instantiate(TerrainC, transform.position, transform.rotation); 
                TerrainCc.transform.position = new Vector3 (0f,-15f,1000f);
                TerrainCc.transform.Rotate(0f, 0f, 0f);
                TerrainCc.SetActive(true);
                Finish = true;
                NoFinish = !Finish;

            }

           

        }
    }

     void OnTriggerExit(Collider collision)
    {
        if(collision.gameObject.tag.Equals("Limit"))
        {
            
            LimitNrange = false;
            // Leaving any Limit resets the name to "Nothing" rather than to an empty string.
            SeeLimitName = "Nothing";

        }
    }
}
