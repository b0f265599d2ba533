/*
 * Scores arrows that hit a target and tracks per-level bests. Start loads the ES3 dictionary,
 * builds the level key from NpwComb and MyLevel, and adds missing entries. Each collision turns
 * the hit's distance from the target origin into a score and accumulates it in PlayerPrefs. Update
 * raises the stored level best and refreshes the score texts. On disable or quit, the dictionary
 * is saved and the per-session PlayerPrefs totals are zeroed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RangeHitSpot : MonoBehaviour
{
    public GameObject player;
    public Text MyLastShotScore;
    public Text MyBestShotScore;
    public Text MyTotalLevelScore;
    public Text MyYourBestSessionScore;
    /// <summary>
    /// A separate static dictionary from RangeGameManager's. Both are saved under the same ES3 key.
    /// </summary>
    public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();
    private float HorScore;
    private float X_Score;
    private float HorScoreAb;
    private float X_ScoreAb;
    private float Score;
    private float BestScore;
    private string GameLevel;
    private string LevelText;
    private string TheSuperScore;
    private float LastShotScore;
    public float CumArrowsShot;
    public float CumScore;
    public float NewRange;
    private string NpwComb;
    private float BestCumScore;
    public float SuperScore;
    public Text SuperScoreValue;
    public float NewScore;

    void Start()
    {
        
        Score = 0;
        LastShotScore = 0;
        Debug.Log(Application.persistentDataPath);
        myDictionary = ES3.Load("myDictionary", myDictionary);
        NpwComb = PlayerPrefs.GetString("MyNpwCombIndex");
        GameLevel = PlayerPrefs.GetString("MyLevel");
        
        // Matches the keys RangeGameManager checks, for example the prefix plus "Level2A".
        LevelText = NpwComb + GameLevel;
        if (!myDictionary.ContainsKey(LevelText))
        {

            // BestCumScore is still 0 here, so a level with no record starts with a best of 0.
            myDictionary.Add(LevelText, BestCumScore);

        }
        TheSuperScore = NpwComb + "SuperScore";
        if (!myDictionary.ContainsKey(TheSuperScore))
        {
            myDictionary.Add(TheSuperScore, SuperScore);

        }
        if (!myDictionary.ContainsKey("MyNewScore"))
        {
            myDictionary.Add("MyNewScore", NewScore);

        }
        BestCumScore = myDictionary[LevelText];
        
        FireArrow fireArrow = player.GetComponent<FireArrow>();
        CumArrowsShot = fireArrow.ArrowsShot;
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame. Range scales every shot's score.
        FindTargetCone3 targetCone = GameObject.Find("ConeCollider").GetComponent<FindTargetCone3>();
        NewRange = targetCone.Range;
        // The best only ever rises. The dictionary entry is saved to ES3 when this object is
        // disabled.
        if (CumScore > BestCumScore)
        {
            BestCumScore = CumScore;
            myDictionary[LevelText] = BestCumScore;
        }
        
        // A "#,#" format shows 0 as blank and adds thousands separators.
        MyLastShotScore.text = LastShotScore.ToString("#,#");
        BestScore = PlayerPrefs.GetFloat("BestScore");
        MyBestShotScore.text = BestScore.ToString("#,#");
        MyTotalLevelScore.text = CumScore.ToString("#,#");
        MyYourBestSessionScore.text = BestCumScore.ToString("#,#");
        SuperScore = PlayerPrefs.GetFloat(TheSuperScore);
        SuperScoreValue.text = SuperScore.ToString("#,#");
        


    }



    void OnCollisionEnter(Collision Target)
    {
       
        CumScore = PlayerPrefs.GetFloat("CumScore");
        // Offsets from an earlier hit are cleared, so a collision with no target contact is a miss.
        HorScore = 0;
        X_Score = 0;
        foreach (ContactPoint contact in Target.contacts)
        {
            if (contact.otherCollider.tag == "target" || contact.otherCollider.tag=="RandomTarget")
            {

                // Converts the contact point into the struck object's local space, so x and z are
                // offsets from its origin.
                Vector3 hit = Target.transform.InverseTransformPoint(contact.point);

                HorScore = 10 * hit.z;
                X_Score = 10 * hit.x;
                NewScore = 10;
                PlayerPrefs.SetFloat("MyNewScore", NewScore);
                
                
            }
        }

        HorScoreAb = Mathf.Abs(HorScore);
        X_ScoreAb = Mathf.Abs(X_Score);
        // Example: local x 0.1 and z 0.2 give offsets 1 and 2. The distance is √5 ≈ 2.236, so the
        // score is 500 − 223.6 = 276.4. That rounds to 276, and with Range 2 the result is 5·2·276
        // = 2760.
        Score = 500 - 100 * (Mathf.Sqrt(Mathf.Pow(HorScoreAb, 2) + (Mathf.Pow(X_ScoreAb, 2))));

        // Zero offsets give exactly 500, and far hits go negative. Both become 0.
        if (Score < 0 || Score == 500)
        {
            Score = 0;
        }


        Score = Mathf.Round(Score);
        Score = 5 * NewRange * Score;
        // Once an arrow has scored, repeat collisions yielding the same score or none are ignored,
        // so one arrow cannot score twice.
        if (LastShotScore != 0 && (Score == LastShotScore || Score == 0))
        {
            return;
        }
        BestScore = PlayerPrefs.GetFloat("BestScore");
        if (Score > BestScore)
        {
            BestScore = Score;
            PlayerPrefs.SetFloat("BestScore", BestScore);
        }

        StartCoroutine(ResetNewScore());
        LastShotScore = Score;
        CumScore = CumScore + LastShotScore;
        PlayerPrefs.SetFloat("CumScore", CumScore);
        PlayerPrefs.SetFloat(LevelText, BestCumScore);
        SuperScore = SuperScore + LastShotScore;
        PlayerPrefs.SetFloat(TheSuperScore, SuperScore);
    }

    void OnDisable()
    {
        ES3.Save("myDictionary", myDictionary);
        // Zeroed so the next level starts with fresh shot and cumulative totals.
        PlayerPrefs.SetFloat("BestScore", 0);
        PlayerPrefs.SetFloat("CumScore", 0);
        PlayerPrefs.SetFloat(LevelText, BestCumScore);
        PlayerPrefs.Save();
    }

    private void OnApplicationQuit()
    {
        ES3.Save("myDictionary", myDictionary);
        PlayerPrefs.SetFloat("BestScore", 0);
        PlayerPrefs.SetFloat("CumScore", 0);
        PlayerPrefs.SetFloat(LevelText, BestCumScore);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Leaves MyNewScore at 10 for half a second after a hit, then sets it back to 5.
    /// </summary>
    IEnumerator ResetNewScore()
    {


        yield return new WaitForSeconds(0.5f);
        NewScore = 5;
        PlayerPrefs.SetFloat("MyNewScore", NewScore);
        
    }
}
