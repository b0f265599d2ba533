/*
 * Shows a player's rank and badge progress on the range scene, using a cumulative score stored in
 * PlayerPrefs. Start loads saved data, clears the stored "Won" marker, builds nine goal thresholds
 * that double at each step and sets up the Novice display. Update re-reads the score every frame.
 * Whenever the latest round score exceeds 6, it calls CheckScores, which finds the band the score
 * falls in, toggles badge and rank objects and writes the points left to the next goal. Entering a
 * higher rank band starts a coroutine that shows a message and then records the rank reached under
 * "Won", which gates the next message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RangeSceneManager : MonoBehaviour
{
    public GameObject IntroCanvas;

    /// <summary>
    /// Badge objects. CheckScores turns WinL1 and WinL2 on as the score passes goals within a rank,
    /// and shows WinLGame only once the score passes the last Master goal.
    /// </summary>
    public GameObject WinL1;
    public GameObject WinL2;
    public GameObject WinLGame;
    /// <summary>
    /// Rank indicators. Every branch of CheckScores leaves exactly one of the three active.
    /// </summary>
    public GameObject MyNovice;
    public GameObject MyArcher;
    public GameObject MyMaster;

    /// <summary>
    /// Latest round score, read from PlayerPrefs each frame. Only its size matters here, as the
    /// trigger for CheckScores.
    /// </summary>
    public float MyNewScore;

    /// <summary>
    /// Cumulative score compared with the goals. It is read from the PlayerPrefs key made of the
    /// player's combination string plus "SuperScore".
    /// </summary>
    public float ThisSuperScore;
    private string MyGame;
    private string NpwComb;
    private string ThisLevel;
    private string TheSuperScore;

    private string Winner;
    private string WinnerTemp;

    /// <summary>
    /// Multiplier between consecutive goals. Goals are computed in Start, so an inspector value
    /// applies. With the default 2, the last Master goal is 400000 × 2^8 = 102,400,000.
    /// </summary>
    public float GoalFactor = 2f;

    /// <summary>
    /// Static, so it is shared by all instances and outlives scene reloads. Start loads it and
    /// doExitGame writes it back.
    /// </summary>
    public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();

    /// <summary>
    /// Only ever receives a "Won" entry, added once per program run because the static dictionary
    /// persists across scene loads.
    /// </summary>
    public static Dictionary<string, string> WinDictionary = new Dictionary<string, string>();

    private bool Level1;
    private bool Level2;
    private bool Level3;

    private float GoalCumScoreN1;
    private float GoalCumScoreN2;
    private float GoalCumScoreN3;

    private float GoalCumScoreA1;
    private float GoalCumScoreA2;
    private float GoalCumScoreA3;

    private float GoalCumScoreM1;
    private float GoalCumScoreM2;
    private float GoalCumScoreM3;

    private float SuperScore;

    /// <summary>
    /// Points still needed to reach the upper goal of the current band. The band above the last
    /// Master goal doesn't update it.
    /// </summary>
    private float DeltaToBadge;

    public Text DeltaToBadgeText;

    public Text LevelAnnc;


    private bool NoviceGame;
    private bool ArcherGame;
    private bool MasterGame;

    private string UpScore;

    // Start is called before the first frame update
    void Start()
    {
        // Easy Save returns the passed-in dictionary when nothing is saved under the key, so a
        // first run keeps the empty dictionary.
        myDictionary = ES3.Load<Dictionary<string, float>>("myDictionary", myDictionary);
        myDictionary = ES3.Load<Dictionary<string, float>>("WinDictionary", myDictionary);

        Level1 = false;
        Level2 = false;
        Level3 = false;

        Winner = "";
        WinnerTemp = "";

        if (!WinDictionary.ContainsKey("Won"))
        {
            WinDictionary.Add("Won", Winner);

        }

        // Writing the empty Winner to "Won" restarts the announcement chain each time this scene
        // starts. WonNovice's check compares this stored value with WinnerTemp, which is also
        // empty at this point.
        PlayerPrefs.SetString("Won", Winner);

        // The combination string prefixes the score key, so each player ID has its own total; for
        // example, "7" reads "7SuperScore". A missing key reads as 0.
        NpwComb = PlayerPrefs.GetString("MyNpwCombIndex");
        TheSuperScore = NpwComb + "SuperScore";
        ThisSuperScore = PlayerPrefs.GetFloat(TheSuperScore);

        // Each goal derives from the one before, so changing N1 or GoalFactor rescales all nine.
        // With 400000 and factor 2 they are 0.4M, 0.8M, 1.6M, 3.2M, 6.4M, 12.8M, 25.6M, 51.2M and
        // 102.4M.
        GoalCumScoreN1 = 400000f;
        GoalCumScoreN2 = GoalCumScoreN1 *  GoalFactor;
        GoalCumScoreN3 = GoalCumScoreN2 * GoalFactor;

        GoalCumScoreA1 = GoalCumScoreN3 *  GoalFactor;
        GoalCumScoreA2 = GoalCumScoreA1 * GoalFactor;
        GoalCumScoreA3 = GoalCumScoreA2 * GoalFactor;

        GoalCumScoreM1 = GoalCumScoreA3 *  GoalFactor;
        GoalCumScoreM2 = GoalCumScoreM1 * GoalFactor;
        GoalCumScoreM3 = GoalCumScoreM2 * GoalFactor;

        // The starting state is Novice with no badges. The CheckScores call below corrects it from
        // the stored score straight away.
        WinL1.SetActive(false);
        WinL2.SetActive(false);
        WinLGame.SetActive(false);

        MyNovice.SetActive(true);
        MyArcher.SetActive(false);
        MyMaster.SetActive(false);

        MyGame = PlayerPrefs.GetString("MyGame");

        CheckScores();
    }

    // Update is called once per frame
    void Update()
    {
        // Re-read every frame so that a score saved by another script shows up without reloading
        // the scene.
        ThisSuperScore = PlayerPrefs.GetFloat(TheSuperScore);

        MyNewScore = PlayerPrefs.GetFloat("MyNewScore");

        // CheckScores is skipped while the latest round score is 6 or less. Once it is higher,
        // CheckScores runs every frame and reapplies the same band until the score changes.
        if(MyNewScore > 6 )
        {
            CheckScores();
        }
    }

    /// <summary>
    /// Each branch covers one open band between consecutive goals and fully sets the flags, badges,
    /// rank objects and distance text. Both bounds are strict, so a score exactly equal to a goal
    /// matches no branch and the previous display stays. Example: 1,000,000 lies between N2
    /// (800,000) and N3 (1,600,000), so WinL1 and WinL2 show under Novice and the text reads
    /// 600,000.
    /// </summary>
    public void CheckScores()
    {

        if (ThisSuperScore < GoalCumScoreN1)
        {
            Level1 = true;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(false);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(true);
            MyArcher.SetActive(false);
            MyMaster.SetActive(false);

            // The "#,#" format groups thousands, so 250000 shows as "250,000".
            DeltaToBadge = GoalCumScoreN1 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreN1 && ThisSuperScore < GoalCumScoreN2)
        {
            Level1 = true;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(true);
            MyArcher.SetActive(false);
            MyMaster.SetActive(false);
            DeltaToBadge = GoalCumScoreN2 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreN2 && ThisSuperScore < GoalCumScoreN3)
        {
            Level1 = false;
            Level2 = true;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(true);
            WinLGame.SetActive(false);

            MyNovice.SetActive(true);
            MyArcher.SetActive(false);
            MyMaster.SetActive(false);
            DeltaToBadge = GoalCumScoreN3 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }

        else if (ThisSuperScore > GoalCumScoreN3 && ThisSuperScore < GoalCumScoreA1)
        {
            // Above the third Novice goal the rank switches to Archer, and the badges restart from
            // none because they now count Archer goals.
            Level1 = false;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(false);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(true);
            MyMaster.SetActive(false);

            DeltaToBadge = GoalCumScoreA1 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
            // Called every frame while the score is in this band. The announcement starts only
            // while the stored "Won" value equals WinnerTemp.
            WonNovice();
        }
        else if (ThisSuperScore > GoalCumScoreA1 && ThisSuperScore < GoalCumScoreA2)
        {
            Level1 = true;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(true);
            MyMaster.SetActive(false);
            DeltaToBadge = GoalCumScoreA2 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreA2 && ThisSuperScore < GoalCumScoreA3)
        {
            Level1 = false;
            Level2 = true;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(true);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(true);
            MyMaster.SetActive(false);
            DeltaToBadge = GoalCumScoreA3 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreA3 && ThisSuperScore < GoalCumScoreM1)
        {
            Level1 = true;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(false);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(false);
            MyMaster.SetActive(true);

            DeltaToBadge = GoalCumScoreM1 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");

            // WonArcher fires only after the Novice announcement has stored "Novice" under "Won",
            // so the messages appear in rank order.
            WonArcher();
        }
        else if (ThisSuperScore > GoalCumScoreM1 && ThisSuperScore < GoalCumScoreM2)
        {
            Level1 = false;
            Level2 = true;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(false);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(false);
            MyMaster.SetActive(true);
            DeltaToBadge = GoalCumScoreM2 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreM2 && ThisSuperScore < GoalCumScoreM3)
        {
            Level1 = false;
            Level2 = false;
            Level3 = true;

            WinL1.SetActive(true);
            WinL2.SetActive(true);
            WinLGame.SetActive(false);

            MyNovice.SetActive(false);
            MyArcher.SetActive(false);
            MyMaster.SetActive(true);
            DeltaToBadge = GoalCumScoreM3 - ThisSuperScore;
            DeltaToBadgeText.text = DeltaToBadge.ToString("#,#");
        }
        else if (ThisSuperScore > GoalCumScoreM3)
        {
            Level1 = false;
            Level2 = false;
            Level3 = false;

            WinL1.SetActive(true);
            WinL2.SetActive(true);
            WinLGame.SetActive(true);

            MyNovice.SetActive(false);
            MyArcher.SetActive(false);
            MyMaster.SetActive(true);

            // The final message starts only while "Won" doesn't yet hold "Master", so it isn't
            // replayed once WonMasterIENUM has stored it.
            Winner = PlayerPrefs.GetString("Won");
            WinnerTemp = "Master";

            if (Winner != WinnerTemp)
            {
                WonMaster();
            }

        }

    }

    /// <summary>
    /// WinnerTemp holds whatever the last call left in it: empty after Start, "Novice" after
    /// WonArcher and "Master" after the top band.
    /// </summary>
    private void WonNovice()
    {
        Winner = PlayerPrefs.GetString("Won");
        if (Winner == WinnerTemp)
        {
            StartCoroutine(WonNoviceIENUM());
        }
    }
    private void WonArcher()
    {
        Winner = PlayerPrefs.GetString("Won");

        WinnerTemp = "Novice";

        if (Winner == WinnerTemp)
        {
            StartCoroutine(WonArcherIENUM());
        }
    }

    private void WonMaster()
    {

        StartCoroutine(WonMasterIENUM());
    }

    /// <summary>
    /// The rank is written to "Won" only after the wait, so the check that started the message
    /// keeps passing while the message is shown.
    /// </summary>
    private IEnumerator WonNoviceIENUM()
    {
        LevelAnnc.text = "Congratulations You have earned Archer Level";
        // WaitForSeconds uses scaled time, so PauseGame (timeScale 0) keeps the message on screen
        // until ResumeGame is called.
        yield return new WaitForSeconds(2f);
        LevelAnnc.text = "";
        PlayerPrefs.SetString("Won", "Novice");

    }
    private IEnumerator WonArcherIENUM()
    {
        LevelAnnc.text = "Congratulations You have earned Master Level";
        yield return new WaitForSeconds(2f);
        LevelAnnc.text = "";
        PlayerPrefs.SetString("Won", "Archer");
    }
    private IEnumerator WonMasterIENUM()
    {
        LevelAnnc.text = "WOW You have Won the game! change your ID # to start over";
        yield return new WaitForSeconds(4f);
        LevelAnnc.text = "";
        PlayerPrefs.SetString("Won", "Master");
    }

    public void ResumeGame()
    {

        Time.timeScale = 1f;
    }

    /// <summary>
    /// A timeScale of 0 also stops physics and every scaled-time wait in the scene.
    /// </summary>
    public void PauseGame()
    {

        Time.timeScale = 0f;

    }

    /// <summary>
    /// PlayerPrefs and the score dictionary are written before quitting. Application.Quit has no
    /// effect when running in the editor.
    /// </summary>
    public void doExitGame()
    {
        PlayerPrefs.Save();

        ES3.Save("myDictionary", myDictionary);
        Application.Quit();

    }




}
