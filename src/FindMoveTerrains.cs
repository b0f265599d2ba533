using UnityEngine;

/// <summary>
/// Holds five tile references and does no work on them.
/// </summary>
public class FindMoveTerrains : MonoBehaviour
{
    public GameObject TerrainA;
    public GameObject TerrainB;
    public GameObject TerrainC;
    public GameObject TerrainD;
    public GameObject TerrainE;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
