/*
 * Runs a login screen in which keystrokes build a name and then a password. Return in the password
 * step forms a name_password string and records it in PlayerPrefs. CheckID compares that string
 * with the saved player list and switches the UI to avatar choice. OpenKeyboard and OpenKeyboardPW
 * choose which string receives keys, and Update mirrors both strings to their Text fields.
 * SetPaladin and SetErica store the chosen avatar. The list is loaded in Start and saved through
 * ES3 on disable and on quit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;
using System.Linq;


public class MyNewKB_05 : MonoBehaviour
{

    
public List <string> Players = new List<string>();

    public GameObject MyKeyboardBut;
    public GameObject MyPWKeyboardBut;

    public GameObject LastLoginName;
    public GameObject LastLoginID;
    public GameObject EndTheGameBut;
    public GameObject AboutGameBut;
    public GameObject StartTheGameBut;
    public GameObject Land;
    public GameObject SelectPaladinAvatar;
    public GameObject SelectEricaAvatar;


    public Text MyKeyboardText;

    public Text MyKeyboardPWText;

    public Text MyLoginAlert;
    public GameObject SigninAlert;
    
    /// <summary>
    /// Static, so shared across instances, but Start resets both to empty.
    /// </summary>
    public static string MyName;
    public static string MyPW;
    public static string Erica;
    public static string Paladin;

    private TouchScreenKeyboard keyboard;
    private TouchScreenKeyboard keyboardPW;

    bool StopText;
    string NpwComb;
     Text MyAvatarText;

     bool CheckNotDone;

    /// <summary>
    /// At most one of these is true: the Open methods set one and clear the other.
    /// </summary>
    bool NameKB;
    bool PwKB;

    string MyAvatar;
    string TempAvatar;

    string Name;
    string NewName;

    string NewPw;

    string Np;


    int MyNameLength;
    int MyPWLength;


    // Start is called before the first frame update
    void Start()
    {
        NameKB = false;
        PwKB = false;

        Debug.Log(Application.persistentDataPath);

        CheckNotDone = true;

        MyName = "";
        MyPW = "";
        NewPw = "";

        StopText = false;

        MyKeyboardBut.SetActive(true);
        MyPWKeyboardBut.SetActive(false);
        StartTheGameBut.SetActive(false);
        EndTheGameBut.SetActive(true);
        AboutGameBut.SetActive(false);
        SelectEricaAvatar.SetActive(false);
        SelectPaladinAvatar.SetActive(false);
       SigninAlert.SetActive(false);
       Land.SetActive(false);

        MyAvatar = "";

        if (ES3.KeyExists("PlayersList"))
        {
            Players = ES3.Load<List<string>>("PlayersList", Players);
        }

       // Keeps the previous session's avatar, so CheckID writes it back unless SetPaladin or
       // SetErica runs first.
       MyAvatar =PlayerPrefs.GetString("MyAvatarIndex");
      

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

        public void OpenKeyboard()
    {
    NameKB = true;
    PwKB = false;
    // Shown when name entry starts and hidden again by CheckID.
    SigninAlert.SetActive(true);
    }

        public void OpenKeyboardPW()
    {
    NameKB = false;
    PwKB = true;
    }

    void Update()

    {
        

        if(Input.anyKeyDown && NameKB == true )

        {
      
            Name= Input.inputString;

            

       // Frames where Backspace or Return went down append nothing, which keeps the control
       // characters Input.inputString carries for them out of the name; other characters typed in
       // the same frame are dropped as well.
       if(!Input.GetKeyDown("backspace") && !Input.GetKeyDown(KeyCode.Return))
       {
            MyName = MyName + Name;
            print ("User Name =  " + MyName);
            MyNameLength = MyName.Length;
            print("User Name length  =  " + MyNameLength);
       }

       // The length guard makes Backspace on an empty name do nothing; "ab" becomes "a".
       if(Input.GetKeyDown("backspace") && MyNameLength >= 1)
       {

        MyName= MyName.Remove(MyName.Length-1);
        MyNameLength = MyName.Length;
        print("User Name length Backspace =  " + MyNameLength);
       }
        }

       if(Input.anyKeyDown && PwKB == true )

        {


       if(!Input.GetKeyDown("backspace") && !Input.GetKeyDown(KeyCode.Return))
       {
        NewPw =  Input.inputString;
        MyPW = MyPW + NewPw;

            MyPWLength = MyPW.Length;
            print("User ID length  =  " + MyPWLength);
            // Logs the password masked to its length: "abc" prints "***".
            print ("User Password =  " + new string('*', MyPW.Length));
       }

       if(Input.GetKeyDown("backspace") && MyPWLength >= 1)
       {

        MyPW= MyPW.Remove(MyPW.Length-1);
        MyPWLength = MyPW.Length;
        print("User Name length Backspace =  " + MyPWLength);
       }

        if (keyboardPW != null)
        {
            MyPW = keyboardPW.text;
            StopText = true;

        }
        // Builds the key from the current strings, e.g. "abc" and "123" give "abc_123", then
        // checks it.
        if ( Input.GetKeyDown( KeyCode.Return ) ) 
        {         
            NpwComb = MyName + "_" + MyPW;
           CheckID();
        }

        }


        // Refreshed every frame from the current strings.
        MyKeyboardText.text = MyName;
        MyKeyboardPWText.text = MyPW;

        // Does not clear NameKB, so name keys are still accepted until OpenKeyboardPW switches
        // mode.
        if ( Input.GetKeyDown( KeyCode.Return ) && NameKB == true) 
        {         
         MyKeyboardBut.SetActive(false);
        MyPWKeyboardBut.SetActive(true);
        StartTheGameBut.SetActive(false);
        EndTheGameBut.SetActive(true);
        AboutGameBut.SetActive(false);
        }


    }



    /// <summary>
    /// Hides the login controls and shows avatar selection, Land and About, then writes the session
    /// to PlayerPrefs. Matching is exact and case-sensitive, so the same name with a different
    /// password counts as a new player. New keys are added only in memory and reach storage on
    /// disable or quit.
    /// </summary>
    public void CheckID()
    {
        SigninAlert.SetActive(false);

        MyKeyboardBut.SetActive(false);
        MyPWKeyboardBut.SetActive(false);
        StartTheGameBut.SetActive(false);
        SelectEricaAvatar.SetActive(true);
        SelectPaladinAvatar.SetActive(true);
        EndTheGameBut.SetActive(true);
        Land.SetActive(true);
        AboutGameBut.SetActive(true);

       CheckNotDone = false;

        PlayerPrefs.SetString("MyNameIndex", MyName);
        PlayerPrefs.SetString("MyNpwCombIndex", NpwComb);
        // Writes the avatar known at login; a later choice is stored by SetPaladin or SetErica.
        PlayerPrefs.SetString("MyAvatarIndex",MyAvatar);

        if (Players.Contains(NpwComb))

         {
            
            MyLoginAlert.text = "Welcome back  " + MyName;


         }
         else
         {
             MyLoginAlert.text = "Welcome New player  " + MyName;
             Players.Add(NpwComb);
         }
    }
    public void SetPaladin()
    {
       
          MyAvatar = "Paladin";
        // EnableAvatar leaves both avatars unchanged for this value, and CharacterSelect shows
        // Erica.
        PlayerPrefs.SetString("MyAvatarIndex",MyAvatar);

    }
     public void SetErica()
    {
        
          MyAvatar = "Erica";
        PlayerPrefs.SetString("MyAvatarIndex",MyAvatar);

    }

  
    void OnDisable()
    {
        // Same save as on quit, so the list persists whichever event runs.
        PlayerPrefs.Save();
        ES3.Save<List<string>>("PlayersList", Players);

    }
    void OnApplicationQuit()
    {
        PlayerPrefs.Save();
        ES3.Save<List<string>>("PlayersList", Players);
    }
}
