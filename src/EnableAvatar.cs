/*
 * Loads the saved player list at start if present, then every frame shows Eric or Erica according
 * to the avatar string in PlayerPrefs. Values other than those two names leave both objects as
 * they were.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnableAvatar : MonoBehaviour
{
    public List<string> Players = new List<string>();

  
    string MyAvatar;

   

    public GameObject Eric;

    public GameObject Erica;

    void Start()
    {
        Debug.Log(Application.persistentDataPath);

  
        if (ES3.KeyExists("PlayersList"))
        {
            Players = ES3.Load<List<string>>("PlayersList", Players);
        }
    }
    void Update()
    {

        // Reading every frame picks up a value that another script writes to this key on the next
        // frame.
        MyAvatar = PlayerPrefs.GetString("MyAvatarIndex");

        if (MyAvatar == "Eric")
        {
            Eric.SetActive(true);
            Erica.SetActive(false);
        }
  
        if (MyAvatar == "Erica")
        {
            Eric.SetActive(false);
            Erica.SetActive(true);
        }

   
    }
}
