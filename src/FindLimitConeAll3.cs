/*
 * Spawns terrain copies along the z axis when this object's trigger stays on colliders tagged
 * "Limit", using ten one-shot flags that other limits re-arm. Start finds the five source terrains
 * and the archer by tag, arms every flag and sets every offset to ±1000. Each OnTriggerStay call
 * first re-arms the flags keyed to the limit name and then spawns for that name if its own flag is
 * armed. No name re-arms the flag it spawns with, so staying on one limit gives one copy. Touching
 * the one limit that re-arms that flag lets it spawn again. OnTriggerExit only resets the in-range
 * flag.
 */
using UnityEngine;

public class FindLimitConeAll3 : MonoBehaviour
{
    GameObject TerrainA;
    GameObject TerrainB;
    GameObject TerrainC;
    GameObject TerrainD;
    GameObject TerrainE;
    GameObject NewTerrain;

    public bool LimitNrange;

    public string SeeLimitName;

    /// <summary>
    /// Each Finish flag pairs with the offset that has the same suffix. The flag is cleared by its
    /// spawn and set again only by the re-arm block in OnTriggerStay.
    /// </summary>
    bool FinishUA;
    bool FinishDA;
    bool FinishUB;
    bool FinishDB;
    bool FinishUC;
    bool FinishDC;
    bool FinishUD;
    bool FinishDD;
    bool FinishUE;
    bool FinishDE;



    GameObject ArcherPos;

    /// <summary>
    /// Offsets are z distances from the source terrain's position. Most grow by 1000 per spawn, but
    /// TerrainUpA and TerrainDnA grow by multiples of Cset and Eset.
    /// </summary>
    float TerrainUpA;
    float TerrainDnA;

    float TerrainUpB;
    float TerrainDnB;

    float TerrainUpC;
    float TerrainDnC;

    float TerrainUpD;
    float TerrainDnD;

    float TerrainUpE;
    float TerrainDnE;



    float ArcherPosX;
    float ArcherPosZ;

    /// <summary>
    /// Cset scales the TerrainUpA step and Eset scales the TerrainDnA step. Each grows by 5 after
    /// it is used.
    /// </summary>
    float Aset;
    float Bset;
    float Cset;
    float Dset;
    float Eset;

    float Aset1;
    float Bset1;
    float Cset1;
    float Dset1;
    float Eset1;

    // Start is called before the first frame update
    void Start()
    {

        // The sources come from tags here, not the inspector. FindGameObjectWithTag returns null
        // when no active object has the tag, and the spawn branch that uses that source then
        // throws when it is reached.
        TerrainA = GameObject.FindGameObjectWithTag("TerrainA");
        TerrainB = GameObject.FindGameObjectWithTag("TerrainB");
        TerrainC = GameObject.FindGameObjectWithTag("TerrainC");
        TerrainD = GameObject.FindGameObjectWithTag("TerrainD");
        TerrainE = GameObject.FindGameObjectWithTag("TerrainE");


        LimitNrange = false;

        FinishUA = true;
        FinishDA = true;
        FinishUB = true;
        FinishDB = true;
        FinishUC = true;
        FinishDC = true;
        FinishUD = true;
        FinishDD = true;
        FinishUE = true;
        FinishDE = true;

        TerrainUpA = 1000;
        TerrainDnA = -1000;
        TerrainUpB = 1000;
        TerrainDnB = -1000;
        TerrainUpC = 1000;
        TerrainDnC = -1000;
        TerrainUpD = 1000;
        TerrainDnD = -1000;
        TerrainUpE = 1000;
        TerrainDnE = -1000;


        Aset = 1;
        Bset = 1;
        Cset = 1;
        Dset = 1;
        Eset = 1;

        Aset1 = 1;
        Bset1 = 1;
        Cset1 = 1;
        Dset1 = 1;
        Eset1 = 1;

        // Update reads this object's transform every frame, so an object tagged "Archer" must
        // exist at Start.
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
            SeeLimitName = name;

            // Re-arm block: each name sets a flag consumed by a different limit's spawn. For
            // example, Limit_ea re-arms FinishUA, which Limit_ac uses, so alternating between ac
            // and ea adds a new TerrainC copy on each visit to ac.
            if (name == "Limit_be")
            {
                FinishUE = true;

            }

            if (name == "Limit_bd")
            {
                FinishDC = true;

            }

            if (name == "Limit_cd")
            {
                FinishUD = true;

            }

            if (name == "Limit_ae")
            {

                FinishDE = true;



            }

            if (name == "Limit_ea")
            {
                FinishUA = true;

            }

            // "Limit_bd" appears twice, re-arming both FinishDC and FinishDD.
            if (name == "Limit_bd")
            {
                FinishDD = true;

            }

            if (name == "Limit_ac")
            {
                FinishUC = true;


            }

            if (name == "Limit_eb")
            {
                FinishDB = true;

            }

            if (name == "Limit_db")
            {
                FinishUB = true;

            }

            if (name == "Limit_ca")
            {
                FinishDA = true;

            }
           




            // Spawn block: copies sit 15 units above their source and move only along z.
            if (name == "Limit_ac" )
            {
                    if (FinishUA == true)
                    {
                    // Cset1 keeps the multiplier used for this spawn.
                    Cset1 = Cset;
                    NewTerrain = GameObject.Instantiate(TerrainC);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainUpA);
                        NewTerrain.SetActive(true);
                        FinishUA = false;
                    // Traced: the first copy lands at z + 1000, after which TerrainUpA = 1000 + 1
                    // × 1000 = 2000 and Cset = 6. The second copy lands at 2000, moving the offset
                    // to 2000 + 6000 = 8000 with Cset = 11.
                    TerrainUpA += (Cset * 1000);
                    Cset += 5;
                    


                }
            }

            if (name == "Limit_ae")
            {

                    if (FinishDA == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainE);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainDnA);
                        NewTerrain.SetActive(true);
                        FinishDA = false;
                    // Same growth downward: copies land at -1000, then -2000, then -8000 as Eset
                    // goes 1, 6, 11.
                    TerrainDnA -= (Eset * 1000);
                    Eset += 5;
                }

            }

            if (name == "Limit_be")
            {

                    if (FinishUB == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainE);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainUpB);
                        NewTerrain.SetActive(true);
                        FinishUB = false;
                        // Fixed steps of 1000 here and in the later branches, giving copies at
                        // 1000, 2000, 3000 on repeated spawns.
                        TerrainUpB += 1000;
                    }

            }

            // This branch is gated on FinishDB, which only Limit_eb re-arms, not on the two flags
            // Limit_bd re-armed above.
            if (name == "Limit_bd")
            {

                    if (FinishDB == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainD);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainDnB);
                        NewTerrain.SetActive(true);
                        FinishDB = false;
                        TerrainDnB -= 1000;
                    }


            }


            if (name == "Limit_cd")
            {

                    if (FinishUC == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainD);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainUpC);
                        NewTerrain.SetActive(true);
                        FinishUC = false;
                        TerrainUpC += 1000;
                    }


            }


            if (name == "Limit_ca")
            {

                    if (FinishDC == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainA);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainDnC);
                        NewTerrain.SetActive(true);
                        FinishDC = false;
                        TerrainDnC -= 1000;
                    }


            }

            if (name == "Limit_db")
            {

                    if (FinishUD == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainB);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainUpD);
                        NewTerrain.SetActive(true);
                        FinishUD = false;
                        TerrainUpD += 1000;
                    }


            }









            // Limit_da only spawns; FinishDD comes back only through Limit_bd.
            if (name == "Limit_da")
            {

                    if (FinishDD == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainC);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainDnD);
                        NewTerrain.SetActive(true);
                        FinishDD = false;
                        TerrainDnD -= 1000;
                    }


            }




            if (name == "Limit_ea")
            {

                    if (FinishUE == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainA);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainUpE);
                        NewTerrain.SetActive(true);
                        FinishUE = false;
                        TerrainUpE += 1000;
                    }


            }

            // Limit_ed also only spawns; FinishDE is re-armed through Limit_ae.
            if (name == "Limit_ed")
            {

                    if (FinishDE == true)
                    {
                        NewTerrain = GameObject.Instantiate(TerrainB);
                        NewTerrain.transform.position += new Vector3(0, 15, TerrainDnE);
                        NewTerrain.SetActive(true);
                        FinishDE = false;
                        TerrainDnE -= 1000;
                    }


            }

        }
    }

    void OnTriggerExit(Collider collision)
    {

        if (collision.gameObject.tag.Equals("Limit"))
        {
            // Spawned copies remain after exit.
            LimitNrange = false;
        }
    }



}
