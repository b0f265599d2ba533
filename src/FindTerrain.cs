/*
 * Records which tagged terrain piece this object's trigger entered last, as the entered object's
 * name plus nine flags of which exactly one is true after a match. OnTriggerEnter tests the tag
 * against each of nine terrain tags in turn. Because an object has one tag, at most one branch
 * runs, and any other tag leaves the flags and name as they were. No exit handler clears the
 * flags, so they describe the last piece entered, not the current overlap.
 */
using UnityEngine;

public class FindTerrain : MonoBehaviour
{
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    public GameObject TerrainD;
    public GameObject TerrainE;
    public GameObject TerrainF;
    public GameObject TerrainG;
    public GameObject TerrainH;
    public GameObject TerrainI;



    float timer;

    public string TerrainName;

    string DelayAction;


    /// <summary>
    /// One flag per terrain tag, from bA for "TerrainA" through bI for "TerrainI". They are public,
    /// so the inspector shows them.
    /// </summary>
    public bool bA;
    public bool bB;
    public bool bC;
    public bool bD;
    public bool bE;
    public bool bF;
    public bool bG;
    public bool bH;
    public bool bI;

    // Start is called before the first frame update
    void Start()
    {
        // No piece is marked until the first OnTriggerEnter with a terrain tag.
        bA = false;
        bB = false;
        bC = false;
        bD = false;
        bE = false;
        bF = false;
        bG = false;
        bH = false;
        bI = false;
    }



    /// <summary>
    /// Unity calls this once when an overlap begins, not on every physics step. Entering a second
    /// piece while still inside the first therefore switches the flags to the second, and they stay
    /// there.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag.Equals("TerrainA"))
        {
            // TerrainName takes the GameObject's name, which may differ from its tag.
            TerrainName = collision.gameObject.name;

            bA = true;
            bB = false;
            bC = false;
            bD = false;
            bE = false;
            bF = false;
            bG = false;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainB"))
        {
            TerrainName = collision.gameObject.name;

            bA = false;
            bB = true;
            bC = false;
            bD = false;
            bE = false;
            bF = false;
            bG = false;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainC"))
        {
            TerrainName = collision.gameObject.name;

            bA = false;
            bB = false;
            bC = true;
            bD = false;
            bE = false;
            bF = false;
            bG = false;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainD"))
        {
            TerrainName = collision.gameObject.name;

            bA = false;
            bB = false;
            bC = false;
            bD = true;
            bE = false;
            bF = false;
            bG = false;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainE"))
        {
            TerrainName = collision.gameObject.name;

            bA = false;
            bB = false;
            bC = false;
            bD = false;
            bE = true;
            bF = false;
            bG = false;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainF"))
        {
            TerrainName = collision.gameObject.name;


            bA = false;
            bB = false;
            bC = false;
            bD = false;
            bE = false;
            bF = true;
            bG = false;
            bH = false;
            bI = false;

        }


        if (collision.gameObject.tag.Equals("TerrainG"))
        {
            TerrainName = collision.gameObject.name;


            bA = false;
            bB = false;
            bC = false;
            bD = false;
            bE = false;
            bF = false;
            bG = true;
            bH = false;
            bI = false;

        }

        if (collision.gameObject.tag.Equals("TerrainH"))
        {
            TerrainName = collision.gameObject.name;


            bA = false;
            bB = false;
            bC = false;
            bD = false;
            bE = false;
            bF = false;
            bG = false;
            bH = true;
            bI = false;

        }


        if (collision.gameObject.tag.Equals("TerrainI"))
        {
            TerrainName = collision.gameObject.name;


            bA = false;
            bB = false;
            bC = false;
            bD = false;
            bE = false;
            bF = false;
            bG = false;
            bH = false;
            bI = true;

        }






    }

    // Update is called once per frame
    void Update()
    {
        if (bA == true)
        {

        }

    }

    void Run_bA()
    {
        Debug.Log("Move F, I & C Right");
    }

    /// <summary>
    /// Returns all nine flags to the all-false state that Start sets.
    /// </summary>
    void Clear()
    {
        bA = false;
        bB = false;
        bC = false;
        bD = false;
        bE = false;
        bF = false;
        bG = false;
        bH = false;
        bI = false;
    }



    float MovePlus = 2000f;
    float MoveMinus = -2000f;
    public float delay = 3f;



}
