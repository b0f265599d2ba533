/*
 * Runs a two-step login: the player types a name, then a four-digit number, and the pair joined as
 * name_number is looked up in a list of known players. Start shows only the name button and loads
 * the list with ES3. Update copies keyboard text into the static MyName and MyPW, swaps the name
 * button for the number button once a name exists, and calls CheckID when the number keyboard
 * reports Done. CheckID stores name, pair and avatar in PlayerPrefs, and the list is saved on
 * disable and on quit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyNewKB_2025 : MonoBehaviour
{

    public GameObject MyKeyboardBut;
    public GameObject MyPWKeyboardBut;
    public GameObject LastLoginName;
    public GameObject LastLoginID;
    public GameObject EndTheGameBut;
    public GameObject AboutGameBut;
    public GameObject StartTheGameBut;
    public GameObject Land;
    public Text MyKeyboardText;
    public Text MyKeyboardPWText;
    public Text MyLoginAlert;

    public static string MyName;
    public static string MyPW;
    TouchScreenKeyboard keyboard;
    TouchScreenKeyboard keyboardPW;
    bool StopText;
    string NpwComb;

    bool CheckNotDone;
    string MyAvatar;

    public List<string> Players = new List<string>();


    // Start is called before the first frame update
    void Start()
    {
        Debug.Log(Application.persistentDataPath);
        CheckNotDone = true;
        MyName = "";
        MyPW = "";
        StopText = false;
        MyKeyboardBut.SetActive(true);
        MyPWKeyboardBut.SetActive(false);
        StartTheGameBut.SetActive(false);
        EndTheGameBut.SetActive(false);
        AboutGameBut.SetActive(false);
        Land.SetActive(false);
        // The list starts empty and is replaced only when a saved copy exists, so a first run
        // works without a save file.
        if (ES3.KeyExists("PlayersList"))
        {
            Players = ES3.Load("PlayersList", Players);
        }
    }

    /// <summary>
    /// Each MeshFilter without a shared mesh is destroyed along with the MeshRenderer on the same
    /// transform; filters that have a mesh are untouched.
    /// </summary>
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

    public void OpenKeyboard()
    {
        keyboard = TouchScreenKeyboard.Open(MyName, TouchScreenKeyboardType.NamePhonePad, false, false, false, false, "", 10);
        if (keyboard != null) MyName = keyboard.text;
    }

    public void OpenKeyboardPW()
    {
        keyboardPW = TouchScreenKeyboard.Open(MyPW, TouchScreenKeyboardType.NumberPad, false, false, false, false, "", 4);
        if (keyboardPW != null)
        {
            MyPW = keyboardPW.text;
            // From here on Update stops copying the name keyboard's text, so the name is frozen
            // once number entry begins.
            StopText = true;
        }
    }

    void Update()
    {
        if (keyboard != null){
            if (StopText != true) MyName = keyboard.text;
        }
        MyKeyboardText.text = MyName;

        if (keyboardPW != null)
        {
            MyPW = keyboardPW.text;
        }
        MyKeyboardPWText.text = MyPW;        
        
        if (!string.IsNullOrEmpty(MyName))
        {
            // CheckID clears CheckNotDone, so this button swap only happens before login finishes
            // and cannot undo CheckID's layout.
            if (CheckNotDone)
            {
                MyKeyboardBut.SetActive(false);
                MyPWKeyboardBut.SetActive(true);
                StartTheGameBut.SetActive(false);
                EndTheGameBut.SetActive(false);
                AboutGameBut.SetActive(false);
            }
        }
        if (keyboardPW != null && keyboardPW.status == TouchScreenKeyboard.Status.Done && CheckNotDone)
        {
            // A different number gives a different key: Sam with 1234 gives Sam_1234, which does
            // not match Sam_5678, so that login counts as a new player.
            NpwComb = MyName + "_" + MyPW;
            MyAvatar = PlayerPrefs.GetString("MyAvatarIndex");
            if (MyAvatar == "")
            {
                MyAvatar = "Erica";
            }
            CheckID();
        }
    }

    public void CheckID()
    {
        MyKeyboardBut.SetActive(false);
        MyPWKeyboardBut.SetActive(false);
        StartTheGameBut.SetActive(true);
        EndTheGameBut.SetActive(true);
        Land.SetActive(true);
        AboutGameBut.SetActive(true);
        CheckNotDone = false;

        PlayerPrefs.SetString("MyNameIndex", MyName);
        PlayerPrefs.SetString("MyNpwCombIndex", NpwComb);
        PlayerPrefs.SetString("MyAvatarIndex", MyAvatar);

        // New players get their key added and the level set to Level1; the list reaches storage
        // only through the saves in OnDisable and OnApplicationQuit.
        if(Players.Contains(NpwComb))
        {
            MyLoginAlert.text = "Welcome back  " + MyName;
        }
        else
        {
            MyLoginAlert.text = "Welcome New player  " + MyName;
            Players.Add(NpwComb);
            PlayerPrefs.SetString("ThisLevel", "Level1");
        }

    }

    public void SetEric()
    {
        MyAvatar = "Eric";
        PlayerPrefs.SetString("MyAvatarIndex", MyAvatar);
    }
   
    public void SetErica()
    {
        MyAvatar = "Erica";
        PlayerPrefs.SetString("MyAvatarIndex", MyAvatar);
    }

    void OnDisable()
    {
        PlayerPrefs.Save();
        ES3.Save("PlayersList", Players);

    }

    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        ES3.Save("PlayersList", Players);
    }

}
