/*
 * Shows a pair of terrain pieces by toggling which of five scene objects are active while this
 * object's trigger stays on colliders tagged "Limit". TerrainA is active in every case, and the
 * limit name chooses the one other piece shown while the rest are hidden. Leaving a limit resets
 * only the reporting fields, so the last pair stays visible.
 */
using UnityEngine;

public class FindLimitConeOriginal : MonoBehaviour
{

    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    GameObject TerrainCc;
    public GameObject TerrainD;
    public GameObject TerrainE;

    public bool LimitNrange;



    public GameObject Up;
    public GameObject Dn;
    public GameObject Rt;
    public GameObject Lt;


    public string SeeLimitName;

    // Start is called before the first frame update
    void Start()
    {
        LimitNrange = false;

        // All five Terrain fields must be assigned in the inspector; otherwise SetActive throws
        // here in Start.
        TerrainA.SetActive(true);
        TerrainB.SetActive(false);
        TerrainC.SetActive(false);
        TerrainD.SetActive(false);
        TerrainE.SetActive(false);


    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Limit"))
        {
            LimitNrange = true;
            string name = collision.gameObject.name;
            SeeLimitName = name;

            // Runs every physics step during the overlap, setting the same states again each time.
            // A "Limit" collider with any other name leaves the current visibility as it is.
            if (name == "Limit_ac")
            {
                TerrainA.SetActive(true);
                TerrainB.SetActive(false);
                TerrainC.SetActive(true);
                TerrainD.SetActive(false);
                TerrainE.SetActive(false);

            }

            if (name == "Limit_ab")
            {
                TerrainA.SetActive(true);
                TerrainB.SetActive(true);
                TerrainC.SetActive(false);
                TerrainD.SetActive(false);
                TerrainE.SetActive(false);

            }

            if (name == "Limit_ad")
            {
                TerrainA.SetActive(true);
                TerrainB.SetActive(false);
                TerrainC.SetActive(false);
                TerrainD.SetActive(true);
                TerrainE.SetActive(false);

            }

            if (name == "Limit_ae")
            {
                TerrainA.SetActive(true);
                TerrainB.SetActive(false);
                TerrainC.SetActive(false);
                TerrainD.SetActive(false);
                TerrainE.SetActive(true);
            }


        }
    }

    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("Limit"))
        {
            LimitNrange = false;
            SeeLimitName = "Nothing";
        }
    }


}
