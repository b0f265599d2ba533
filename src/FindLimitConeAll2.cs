/*
 * Spawns one copy of a neighbouring terrain per direction when this object's trigger stays on a
 * collider tagged "Limit". It does so only while the object tagged "Archer" is at or below 1000 on
 * both x and z. Update caches the archer's x and z each frame, and OnTriggerStay reads those
 * cached values, so the test uses the position from the latest frame. Each direction's flag is
 * armed in Start and disarmed by its own spawn.
 */
using UnityEngine;

public class FindLimitConeAll2 : MonoBehaviour
{

    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    public GameObject TerrainD;
    public GameObject TerrainE;
    GameObject NewTerrain;

    public bool LimitNrange;

    bool FinishU;
    bool FinishD;
    bool FinishR;
    bool FinishL;

    GameObject ArcherPos;

    public float TerrainUp;
    public float TerrainDn;

    public float TerrainRt;
    public float TerrainLt;

    float ArcherPosX;
    float ArcherPosZ;


    // Start is called before the first frame update
    void Start()
    {
        LimitNrange = false;

        FinishU = true;
        FinishD = true;
        FinishR = true;
        FinishL = true;

        TerrainUp = 1000;
        TerrainDn = -1000;
        TerrainRt = 1000;
        TerrainLt = -1000;

        // An active object tagged "Archer" must exist when Start runs. Otherwise ArcherPos is null
        // and Update throws on every frame.
        ArcherPos = GameObject.FindGameObjectWithTag("Archer");
    }

    // Update is called once per frame
    void Update()
    {
        ArcherPosX = ArcherPos.transform.position.x;
        ArcherPosZ = ArcherPos.transform.position.z;
    }

    void OnTriggerStay(Collider collision)
    {
        if (collision.gameObject.tag.Equals("Limit"))
        {

            LimitNrange = true;
            string name = collision.gameObject.name;


            // Before the first Update both cached values are 0, so the check passes. With the
            // archer at x = 1200 nothing spawns and the flags stay armed, so the spawn happens
            // once the archer is back within the bound while the trigger still overlaps.
            if (ArcherPosX <= 1000f && ArcherPosZ <= 1000f)
            {
                if (name == "Limit_ac")
                {
                    if (FinishU == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainC);
                        // The clone starts at TerrainC's position, so this places it TerrainUp
                        // units further along z, which is 1000 for the first spawn.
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
    }

    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("Limit"))
        {
            // This resets on leaving, unlike the spawn flags, so it reflects only the current
            // overlap.
            LimitNrange = false;
        }
    }


}
