/*
 * Shifts nine terrain tiles in groups of three as the object carrying this script enters tiles
 * tagged "TerrainA" to "TerrainI". Trigger messages record the letter of the tile left and the
 * tile entered in two static strings, and each recognised entry raises a flag. On the next Update
 * the two letters are joined into a two-letter code and the flag is cleared. TerrainPlace then
 * turns the code into a group-and-direction code, and MoveTerrains applies it as a 3000-unit shift
 * along x or z. The groups ABC, DEF and GHI move along z, and ADG, HBE and FIC move along x.
 */
using UnityEngine;


public class NewTerrain2 : MonoBehaviour
{
    /// <summary>
    /// The nine tiles that MoveTerrains shifts, named by the same letters as the tags and the move
    /// codes. All nine must be assigned in the Inspector, because each move reads the transform of
    /// three of them.
    /// </summary>
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    public GameObject TerrainD;
    public GameObject TerrainE;
    public GameObject TerrainF;
    public GameObject TerrainG;
    public GameObject TerrainH;
    public GameObject TerrainI;

    /// <summary>
    /// Static, so every instance of this script shares the tile left and the tile entered. Start
    /// resets both, which also clears any value left from an earlier scene.
    /// </summary>
    public static string FromTerrain;
    public static string ToTerrain;

    /// <summary>
    /// The pair of letters TerrainPlace switches on, rebuilt every frame. A null part adds nothing,
    /// so before any entry it is empty, and after the first entry it is a single letter such as
    /// "A".
    /// </summary>
    public string TerrainCode;

    /// <summary>
    /// Raised by a recognised entry and lowered by Update, so that a move runs once per frame at
    /// most and never from an exit alone.
    /// </summary>
    public bool TerrainChange;

    /// <summary>
    /// Holds a code such as "FIC_R" only while MoveTerrains runs; each case sets it back to an
    /// empty string afterwards.
    /// </summary>
    public string TerrainMoveCode;

    void Start()
    {
        // Starting from null means the first tile entered gives a one-letter code that no case
        // matches, so no tile moves until a second tile is entered.
        FromTerrain = null;
        ToTerrain = null;

    }

    // Update is called once per frame
    void Update()
    { 
        // An entry takes the tile entered before it as the one left, so the pair is right even
        // while the rider is still on the old tile and its exit has not fired.
        TerrainCode = FromTerrain + ToTerrain;

        if (TerrainChange == true)
        {
            // Cleared before TerrainPlace runs, so one flagged frame moves at most one group. If
            // several entries happen before a single Update, only the last pair of letters is
            // used.
            TerrainChange = false; 
            TerrainPlace();
        }
    }

    /// <summary>
    /// Tags must be exactly "TerrainA" to "TerrainI". Any other tag enters no tile and moves nothing.
    /// Unity only sends trigger messages when one of the two colliders is a trigger and one side
    /// has a Rigidbody.
    /// </summary>
    void OnTriggerEnter(Collider collision)
    {
        // Runs before any tag is tested, so an entry into a trigger with another tag still copies
        // the letter. For example, "B" becomes both From and To, giving "BB", which matches no
        // case, and the flag stays down.
        FromTerrain = ToTerrain;
        if (collision.gameObject.tag.Equals("TerrainA"))
        {
            ToTerrain = "A";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainB"))
        {
            ToTerrain = "B";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainC"))
        {
            ToTerrain = "C";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainD"))
        {
            ToTerrain = "D";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainE"))
        {
            ToTerrain = "E";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainF"))
        {
            ToTerrain = "F";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainG"))
        {
            ToTerrain = "G";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainH"))
        {
            ToTerrain = "H";
            TerrainChange = true;
        }
        if (collision.gameObject.tag.Equals("TerrainI"))
        {
            ToTerrain = "I";
            TerrainChange = true;
        }
    }

    /// <summary>
    /// Only records the tile left and never raises the flag. OnTriggerEnter overwrites FromTerrain
    /// from ToTerrain, so a letter set here reaches TerrainPlace only when the exit fires after an
    /// entry and before the next Update.
    /// </summary>
    void OnTriggerExit(Collider collision)
    {
        if (collision.gameObject.tag.Equals("TerrainA"))
        {
            FromTerrain = "A";
        }
        if (collision.gameObject.tag.Equals("TerrainB"))
        {
            FromTerrain = "B";
        }
        if (collision.gameObject.tag.Equals("TerrainC"))
        {
            FromTerrain = "C";
        }
        if (collision.gameObject.tag.Equals("TerrainD"))
        {
            FromTerrain = "D";
        }
        if (collision.gameObject.tag.Equals("TerrainE"))
        {
            FromTerrain = "E";
        }
        if (collision.gameObject.tag.Equals("TerrainF"))
        {
            FromTerrain = "F";
        }
        if (collision.gameObject.tag.Equals("TerrainG"))
        {
            FromTerrain = "G";
        }
        if (collision.gameObject.tag.Equals("TerrainH"))
        {
            FromTerrain = "H";
        }
        if (collision.gameObject.tag.Equals("TerrainI"))
        {
            FromTerrain = "I";
        }
    }

    /// <summary>
    /// Matches every ordered pair of different tiles in the same row (A–C, D–F, G–I) or the same
    /// column (A/D/G, B/E/H, C/F/I), 36 cases in all. In each case it moves the line of three that
    /// holds neither letter. Diagonal pairs, repeated letters and single letters match nothing, so
    /// no tiles move.
    /// </summary>
    void TerrainPlace()
    {
        switch (TerrainCode)
        {
            
            case "AB":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Right");
                TerrainMoveCode = "FIC_R";
                MoveTerrains();
                break;
            case "BA":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Left");
                TerrainMoveCode = "FIC_L";
                MoveTerrains();
                break;
            // B to C moves the third column, the one holding A, D and G, in the same direction.
            case "BC":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Right");
                TerrainMoveCode = "ADG_R";
                MoveTerrains();
                break;
            case "CB":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Left");
                TerrainMoveCode = "ADG_L";
                MoveTerrains();
                break;
            
            case "DE":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Right");
                TerrainMoveCode = "FIC_R";
                MoveTerrains();
                break;
            case "ED":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Left");
                TerrainMoveCode = "FIC_L";
                MoveTerrains();
                break;
            case "EF":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Right");
                TerrainMoveCode = "ADG_R";
                MoveTerrains();
                break;
            case "FE":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Left");
                TerrainMoveCode = "ADG_L";
                MoveTerrains();
                break;

            case "GH":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Right");
                TerrainMoveCode = "FIC_R";
                MoveTerrains();
                break;
            case "HG":
                Debug.Log("TerrainCode= " + TerrainCode + "  FIC Left");
                TerrainMoveCode = "FIC_L";
                MoveTerrains();
                break;
            case "HI":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Right");
                TerrainMoveCode = "ADG_R";
                MoveTerrains();
                break;
            case "IH":
                Debug.Log("TerrainCode= " + TerrainCode + "  ADG Left");
                TerrainMoveCode = "ADG_L";
                MoveTerrains();
                break;
            
            // A column step moves the row that holds neither letter along z. Steps in the order
            // A→D, D→G, G→A are Down (−3000 z), and their reverse is Up.
            case "AD":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Down");
                TerrainMoveCode = "GHI_D";
                MoveTerrains();
                break;
            case "DA":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Up");
                TerrainMoveCode = "GHI_U";
                MoveTerrains();
                break;
            case "DG":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Down");
                TerrainMoveCode = "ABC_D";
                MoveTerrains();
                break;
            case "GD":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Up");
                TerrainMoveCode = "ABC_U";
                MoveTerrains();
                break;

            case "BE":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Down");
                TerrainMoveCode = "GHI_D";
                MoveTerrains();
                break;
            case "EB":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Up");
                TerrainMoveCode = "GHI_U";
                MoveTerrains();
                break;
            case "EH":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Down");
                TerrainMoveCode = "ABC_D";
                MoveTerrains();
                break;
            case "HE":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Up");
                TerrainMoveCode = "ABC_U";
                MoveTerrains();
                break;

            case "CF":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Down");
                TerrainMoveCode = "GHI_D";
                MoveTerrains();
                break;
            case "FC":
                Debug.Log("TerrainCode= " + TerrainCode + "  GHI Up");
                TerrainMoveCode = "GHI_U";
                MoveTerrains();
                break;
            case "FI":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Down");
                TerrainMoveCode = "ABC_D";
                MoveTerrains();
                break;
            case "IF":
                Debug.Log("TerrainCode= " + TerrainCode + "  ABC Up");
                TerrainMoveCode = "ABC_U";
                MoveTerrains();
                break;
            
            // G to A closes the loop A→D→G→A. Stepping from the last row back to the first moves
            // the middle row, the only one that holds neither letter.
            case "GA":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Down");
                TerrainMoveCode = "DEF_D";
                MoveTerrains();
                break;
            case "AG":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Up");
                TerrainMoveCode = "DEF_U";
                MoveTerrains();
                break;
            
            case "HB":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Down");
                TerrainMoveCode = "DEF_D";
                MoveTerrains();
                break;
            case "BH":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Up");
                TerrainMoveCode = "DEF_U";
                MoveTerrains();
                break;
            

            case "IC":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Down");
                TerrainMoveCode = "DEF_D";
                MoveTerrains();
                break;
            case "CI":
                Debug.Log("TerrainCode= " + TerrainCode + "  DEF Up");
                TerrainMoveCode = "DEF_U";
                MoveTerrains();
                break;
            
            // C to A closes the row loop the same way and moves the middle column (H, B, E). As a
            // result, three Right steps, A→B, B→C and C→A, shift every column once, and the whole
            // grid ends up 3000 further along x.
            case "CA":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Right");
                TerrainMoveCode = "HBE_R";
                MoveTerrains();
                break;
            case "AC":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Left");
                TerrainMoveCode = "HBE_L";
                MoveTerrains();
                break;
            
            case "FD":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Right");
                TerrainMoveCode = "HBE_R";
                MoveTerrains();
                break;
            case "DF":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Left");
                TerrainMoveCode = "HBE_L";
                MoveTerrains();
                break;

            case "IG":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Right");
                TerrainMoveCode = "HBE_R";
                MoveTerrains();
                break;
            case "GI":
                Debug.Log("TerrainCode= " + TerrainCode + "  HBE Left");
                TerrainMoveCode = "HBE_L";
                MoveTerrains();
                break;
            

        }

    }

    float MovePlus = 2000;
    float MoveMinus = -2000;

    /// <summary>
    /// Adds a fixed offset to the current position of three tiles. The shift is relative, so
    /// repeated moves add up, and y never changes. An empty or unknown code matches no case and
    /// moves nothing.
    /// </summary>
    void MoveTerrains()
    {
        switch (TerrainMoveCode)
        {
            // Down and Up are −3000 and +3000 on z, the same size as the x steps below, so a tile
            // that moves back returns to exactly where it was.
            case "ABC_D":
                TerrainB.transform.position = TerrainB.transform.position + new Vector3(0, 0, -3000);
                TerrainA.transform.position = TerrainA.transform.position + new Vector3(0, 0, -3000);
                TerrainC.transform.position = TerrainC.transform.position + new Vector3(0, 0, -3000);
                // Resetting here means a later call with no new code does nothing, instead of
                // repeating the last move.
                TerrainMoveCode = "";
                break;
            case "ABC_U":
                TerrainB.transform.position = TerrainB.transform.position + new Vector3(0, 0, 3000);
                TerrainA.transform.position = TerrainA.transform.position + new Vector3(0, 0, 3000);
                TerrainC.transform.position = TerrainC.transform.position + new Vector3(0, 0, 3000);
                TerrainMoveCode = "";
                break;
            case "GHI_D":
                TerrainH.transform.position = TerrainH.transform.position + new Vector3(0, 0, -3000);
                TerrainG.transform.position = TerrainG.transform.position + new Vector3(0, 0, -3000);
                TerrainI.transform.position = TerrainI.transform.position + new Vector3(0, 0, -3000);
                TerrainMoveCode = "";
                break;
            case "GHI_U":
                TerrainH.transform.position = TerrainH.transform.position + new Vector3(0, 0, 3000);
                TerrainG.transform.position = TerrainG.transform.position + new Vector3(0, 0, 3000);
                TerrainI.transform.position = TerrainI.transform.position + new Vector3(0, 0, 3000);   
                TerrainMoveCode = "";
                break;
            case "DEF_D":
                TerrainE.transform.position = TerrainE.transform.position + new Vector3(0, 0, -3000);
                TerrainD.transform.position = TerrainD.transform.position + new Vector3(0, 0, -3000);
                TerrainF.transform.position = TerrainF.transform.position + new Vector3(0, 0, -3000);
                TerrainMoveCode = "";
                break;
            case "DEF_U":
                TerrainE.transform.position = TerrainE.transform.position + new Vector3(0, 0, 3000);
                TerrainD.transform.position = TerrainD.transform.position + new Vector3(0, 0, 3000);
                TerrainF.transform.position = TerrainF.transform.position + new Vector3(0, 0, 3000);  
                TerrainMoveCode = "";
                break;
            // Right and Left are +3000 and −3000 on x. The tile order inside each case does not
            // matter, because each tile's shift depends only on its own position.
            case "ADG_R":
                TerrainD.transform.position = TerrainD.transform.position + new Vector3(3000, 0, 0);
                TerrainA.transform.position = TerrainA.transform.position + new Vector3(3000, 0, 0);
                TerrainG.transform.position = TerrainG.transform.position + new Vector3(3000, 0, 0);
                TerrainMoveCode = "";
                break;
            case "ADG_L":
                TerrainD.transform.position = TerrainD.transform.position + new Vector3(-3000, 0, 0);
                TerrainA.transform.position = TerrainA.transform.position + new Vector3(-3000, 0, 0);
                TerrainG.transform.position = TerrainG.transform.position + new Vector3(-3000, 0, 0);
                TerrainMoveCode = "";
                break;
            case "HBE_R":
                TerrainE.transform.position = TerrainE.transform.position + new Vector3(3000, 0, 0);
                TerrainB.transform.position = TerrainB.transform.position + new Vector3(3000, 0, 0);
                TerrainH.transform.position = TerrainH.transform.position + new Vector3(3000, 0, 0);
                TerrainMoveCode = "";
                break;
            case "HBE_L":
                TerrainE.transform.position = TerrainE.transform.position + new Vector3(-3000, 0, 0);
                TerrainB.transform.position = TerrainB.transform.position + new Vector3(-3000, 0, 0);
                TerrainH.transform.position = TerrainH.transform.position + new Vector3(-3000, 0, 0);   
                TerrainMoveCode = "";
                break;
            // FIC_R is the move chosen for AB, DE and GH, so a step right within any row moves the
            // same column, C, F and I.
            case "FIC_R":
                TerrainF.transform.position = TerrainF.transform.position + new Vector3(3000, 0, 0);
                TerrainI.transform.position = TerrainI.transform.position + new Vector3(3000, 0, 0);
                TerrainC.transform.position = TerrainC.transform.position + new Vector3(3000, 0, 0);
                TerrainMoveCode = "";
                break;
            case "FIC_L":
                TerrainF.transform.position = TerrainF.transform.position + new Vector3(-3000, 0, 0);
                TerrainI.transform.position = TerrainI.transform.position + new Vector3(-3000, 0, 0);
                TerrainC.transform.position = TerrainC.transform.position + new Vector3(-3000, 0, 0);    
                TerrainMoveCode = "";
                break;

        }
    }
}
