/*
 * On Awake, loads the static float dictionary through ES3, keeping the current one as the default
 * if the key is absent. It then shows Eric or Erica according to the avatar string saved in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterSelect : MonoBehaviour
{
    public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();

    string MyAvatar;
   

    public GameObject Eric;
    public GameObject Erica;


    void Awake()
    {
        myDictionary = ES3.Load<Dictionary<string, float>>("myDictionary", myDictionary);

        MyAvatar = PlayerPrefs.GetString("MyAvatarIndex");
        // Any other stored value, or none at all, shows Erica.
        if(MyAvatar == "Eric")
        {
            Eric.SetActive(true);
            Erica.SetActive(false);
        }else{
            Eric.SetActive(false);
            Erica.SetActive(true);
        }
    }
}
