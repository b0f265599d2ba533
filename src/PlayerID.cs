/*
 * Shows the player name the login screen stored under MyNameIndex, read once each time the object
 * is enabled and written to the text field every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerID : MonoBehaviour
{

    public Text MyNameText;
    string MyName;

    void OnEnable()
    {
        MyName = PlayerPrefs.GetString("MyNameIndex");

    }    

    void Update()
    {
        MyNameText.text = MyName;
    }

    static void ShowNullMeshFilters()
    {
        foreach (MeshFilter Filter in FindObjectsOfType(typeof(MeshFilter)))
        {
            if (Filter.sharedMesh == null)
            {
                DestroyImmediate(Filter.transform.GetComponent<MeshRenderer>());
                DestroyImmediate(Filter);
            }
        }
    }
}
