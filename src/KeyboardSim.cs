/*
 * Writes the inspector-set MyName and a name_password string to PlayerPrefs every frame. It loads
 * the player list at start if present and saves it through ES3 on disable and on quit.
 * ShowNullMeshFilters is a static helper that removes mesh-less MeshFilters together with their
 * MeshRenderers.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class KeyboardSim : MonoBehaviour
{

    
public List <string> Players = new List<string>();


    public string MyName;
    public string MyPW;
    string NpwComb;
    public GameObject StartTheGameBut;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(Application.persistentDataPath);

        // Built once, e.g. "abc" and "123" give "abc_123"; later edits change MyNameIndex but not
        // MyNpwCombIndex.
        NpwComb = MyName + "_" + MyPW;


         StartTheGameBut.SetActive(true);

        if (ES3.KeyExists("PlayersList"))
        {
            Players = ES3.Load<List<string>>("PlayersList", Players);
        }
    
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetString("MyNameIndex", MyName);
        PlayerPrefs.SetString("MyNpwCombIndex", NpwComb);



    }

  
    void OnDisable()
    {
        // Saving in both OnDisable and OnApplicationQuit writes the same data whichever runs.
        PlayerPrefs.Save();
        ES3.Save<List<string>>("PlayersList", Players);

    }
    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        ES3.Save<List<string>>("PlayersList", Players);
    }


     static void ShowNullMeshFilters() {
        MeshFilter[] objs = FindObjectsOfType<MeshFilter>();
        foreach (MeshFilter obj in objs) {
            if (obj.sharedMesh == null) {
                DestroyImmediate(obj.transform.GetComponent<MeshRenderer>());
                DestroyImmediate(obj);
            }
        }
    }
}
