/*
 * Spawns copies of neighbouring terrain pieces when this object's trigger stays on a collider
 * tagged "Limit", with each of four limit names mapped to one direction. Start arms four one-shot
 * flags and sets four offsets. OnTriggerStay clones the matching terrain, shifts the clone by that
 * direction's offset along z or x, and then disarms the flag. Each direction therefore spawns at
 * most one copy for the life of the component. OnTriggerExit only resets the in-range flag and the
 * reported limit name.
 */
using UnityEngine;

public class FindLimitConeAll : MonoBehaviour
{
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    GameObject NewTerrain;
    public GameObject TerrainD;
    public GameObject TerrainE;

    public bool LimitNrange;

    bool FinishU;
    bool FinishD;
    bool FinishR;
    bool FinishL;



    public GameObject Up;
    public GameObject Dn;
    public GameObject Rt;
    public GameObject Lt;


    GameObject TerrainTemp;

    public float TerrainUp;
    public float TerrainDn;

    public float TerrainRt;
    public float TerrainLt;

    public string SeeLimitName;

    public Vector3 thePosition;

    // Start is called before the first frame update
    void Start()
    {
        LimitNrange = false;

        // The flags start armed, so the first stay on each limit spawns. Nothing in this class
        // sets a flag back to true.
        FinishU = true;
        FinishD = true;
        FinishR = true;
        FinishL = true;

        // Offsets are measured from the source terrain's own position. For example, TerrainC at z
        // = 0 yields a copy at z = 1000.
        TerrainUp = 1000;
        TerrainDn = -1000;
        TerrainRt = 1000;
        TerrainLt = -1000;

    }

    /// <summary>
    /// Unity calls this on every physics step while the colliders overlap, which is why each spawn
    /// is gated by its Finish flag instead of repeating every step.
    /// </summary>
    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Limit"))
        {
            
            LimitNrange = true;
            string name = collision.gameObject.name;
            SeeLimitName = name;
            if (name == "Limit_ac" )
            {
                    if (FinishU == true)
                    {
                        // Instantiate keeps the source's position and active state. The offset is
                        // therefore added afterwards, and SetActive(true) shows the copy even if
                        // the source is inactive.
                        NewTerrain = GameObject.Instantiate(TerrainC);
                        NewTerrain.transform.position += new Vector3(0, 0, TerrainUp);
                        NewTerrain.SetActive(true);
                        FinishU = false;
                        TerrainUp += 1000;
                    }
            }

            if (name == "Limit_ae")
            {

                    if (FinishD == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainE);
                        NewTerrain.transform.position += new Vector3(0, 0, TerrainDn);
                        NewTerrain.SetActive(true);
                        FinishD = false;
                        TerrainDn -= 1000;
                    }

            }

            if (name == "Limit_ab")
            {

                    if (FinishR == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainB);
                        NewTerrain.transform.position += new Vector3(TerrainRt, 0, 0);
                        NewTerrain.SetActive(true);
                        FinishR = false;
                        TerrainRt += 1000;
                    }

            }

            if (name == "Limit_ad")
            {

                    if (FinishL == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainD);
                        NewTerrain.transform.position += new Vector3(TerrainLt, 0, 0);
                        NewTerrain.SetActive(true);
                        FinishL = false;
                        TerrainLt -= 1000;
                    }
                 

            }
       
        }
    }

    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("Limit"))
        {
            // Copies already spawned stay in the scene; only the reporting fields reset.
            LimitNrange = false;
            SeeLimitName = "Nothing";
        }
    }



}
