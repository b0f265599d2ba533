/*
 * Keeps the menu for a tiered archery range. It loads a saved dictionary of best cumulative level
 * scores and sets which ranks, levels and win markers are shown. Start sets the goals, hides every
 * win marker and level button, and leaves only the Novice rank playable. Picking a rank runs
 * CheckMyScores to pull that rank's bests, then compares each best with its goal to unlock the
 * next level or rank. MyNewLevels then redraws the level buttons from the Level1–Level3 flags. The
 * loadLevelNGame methods use whichever rank flag is set to pick a scene, and record the level key
 * that RangeHitSpot reads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RangeGameManager : MonoBehaviour
{
    // Menu, button, win-marker and range text game objects
    public GameObject IntroCanvas;
    public GameObject Level1But;
    public GameObject Level2But;
    public GameObject Level3But;
    public GameObject Level2OffBut;
    public GameObject Level3OffBut;
    public GameObject WinL1N;
    public GameObject WinL2N;
    public GameObject WinLGameN;
    public GameObject WinL1A;
    public GameObject WinL2A;
    public GameObject WinLGameA;
    public GameObject WinL1M;
    public GameObject WinL2M;
    public GameObject WinLGameM;
    public GameObject PlayNoviceBut;
    public GameObject PlayArcherBut;
    public GameObject PlayArcherOffBut;
    public GameObject PlayMasterBut;
    public GameObject PlayMasterOffBut;
    public GameObject PlayingRank;
    public GameObject Level1RangeText;
    public GameObject Level2RangeText;
    public GameObject Level3RangeText;
    public GameObject RangeText1;
    public GameObject RangeText2;
    public GameObject RangeText3;
    

    private Text SuperScoreText;

    /// <summary>
    /// Best cumulative scores, keyed by NpwComb plus a suffix such as "Level2A". It is loaded from
    /// and saved to ES3 under "myDictionary", the same key RangeHitSpot saves its dictionary under.
    /// </summary>
    public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();
    private string NpwComb;
    private string GameLevel;
    private string LevelText1N;
    private string LevelText2N;
    private string LevelText3N;
    private string LevelText1A;
    private string LevelText2A;
    private string LevelText3A;
    private string LevelText1M;
    private string LevelText2M;
    private string LevelText3M;
    private bool Level1;
    private bool Level2;
    private bool Level3;
    private float BestCumScore1N;
    private float BestCumScore2N;
    private float BestCumScore3N;
    private float BestCumScore1A;
    private float BestCumScore2A;
    private float BestCumScore3A;
    private float BestCumScore1M;
    private float BestCumScore2M;
    private float BestCumScore3M;
    /// <summary>
    /// Goals rise with rank and level. A level counts as beaten only when its best score is
    /// strictly above its goal.
    /// </summary>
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
    private bool NoviceGameWon;
    private bool ArcherGameWon;
    private bool MasterGameWon;
    private bool NoviceGame;
    private bool ArcherGame;
    private bool MasterGame;


    // At the start of the game..
    void Start()
    {
        // ES3.Load returns the saved dictionary, or the one passed in when nothing is saved under
        // this key.
        myDictionary = ES3.Load("myDictionary", myDictionary);

        NpwComb = PlayerPrefs.GetString("MyNpwCombIndex");
        GoalCumScoreN1 = 100000;
        GoalCumScoreN2 = 200000;
        GoalCumScoreN3 = 300000;
        GoalCumScoreA1 = 400000;
        GoalCumScoreA2 = 450000;
        GoalCumScoreA3 = 500000;
        GoalCumScoreM1 = 600000;
        GoalCumScoreM2 = 650000;
        GoalCumScoreM3 = 700000;

        // Goals are rewritten to PlayerPrefs on every Start, so other scenes can read them by
        // these keys.
        PlayerPrefs.SetFloat("GoalN1", GoalCumScoreN1);
        PlayerPrefs.SetFloat("GoalN2", GoalCumScoreN2);
        PlayerPrefs.SetFloat("GoalN3", GoalCumScoreN3);
        PlayerPrefs.SetFloat("GoalA1", GoalCumScoreA1);
        PlayerPrefs.SetFloat("GoalA2", GoalCumScoreA2);
        PlayerPrefs.SetFloat("GoalA3", GoalCumScoreA3);
        PlayerPrefs.SetFloat("GoalM1", GoalCumScoreM1);
        PlayerPrefs.SetFloat("GoalM2", GoalCumScoreM2);
        PlayerPrefs.SetFloat("GoalM3", GoalCumScoreM3);

        // Clears the best single-shot score kept for the play session.
        PlayerPrefs.SetFloat("BestScore", 0);
        NoviceGameWon = false;
        ArcherGameWon = false;
        MasterGameWon = false;
        Level1 = false;
        Level2 = false;
        Level3 = false;
        WinL1N.SetActive(false);
        WinL2N.SetActive(false);
        WinLGameN.SetActive(false);
        WinL1A.SetActive(false);
        WinL2A.SetActive(false);
        WinLGameA.SetActive(false);
        WinL1M.SetActive(false);
        WinL2M.SetActive(false);
        WinLGameM.SetActive(false);
        // Only Novice starts playable. Archer and Master show their "off" buttons until the rank
        // below is won.
        PlayArcherBut.SetActive(false);
        PlayArcherOffBut.SetActive(true);
        PlayMasterBut.SetActive(false);
        PlayMasterOffBut.SetActive(true);
        PlayNoviceBut.SetActive(true);
        Level1But.SetActive(false);
        Level2But.SetActive(false);
        Level3But.SetActive(false);
        Level2OffBut.SetActive(false);
        Level3OffBut.SetActive(false);
        RangeText1.SetActive(false);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);

        BestCumScore1N = -0.1f;
    }
    /// <summary>
    /// Builds the nine keys for the current NpwComb and copies any stored best into its field. A
    /// missing key leaves the field at whatever it already held. The nine fields are summed into
    /// SuperScore. For example, if Level1N and Level2N hold 150000 and 220000 and every other field
    /// is 0, the stored "TheSuperScore" is 370000.
    /// </summary>
    public void CheckMyScores()
    {
        LevelText1N = NpwComb + "Level1N";
        LevelText2N = NpwComb + "Level2N";
        LevelText3N = NpwComb + "Level3N";
        LevelText1A = NpwComb + "Level1A";
        LevelText2A = NpwComb + "Level2A";
        LevelText3A = NpwComb + "Level3A";
        LevelText1M = NpwComb + "Level1M";
        LevelText2M = NpwComb + "Level2M";
        LevelText3M = NpwComb + "Level3M";

        if (myDictionary.ContainsKey(LevelText1N)) { BestCumScore1N = myDictionary[LevelText1N]; }
        if (myDictionary.ContainsKey(LevelText2N)) { BestCumScore2N = myDictionary[LevelText2N]; }
        if (myDictionary.ContainsKey(LevelText3N)) { BestCumScore3N = myDictionary[LevelText3N]; }
        if (myDictionary.ContainsKey(LevelText1A)) { BestCumScore1A = myDictionary[LevelText1A]; }
        if (myDictionary.ContainsKey(LevelText2A)) { BestCumScore2A = myDictionary[LevelText2A]; }
        if (myDictionary.ContainsKey(LevelText3A)) { BestCumScore3A = myDictionary[LevelText3A]; }
        if (myDictionary.ContainsKey(LevelText1M)) { BestCumScore1M = myDictionary[LevelText1M]; }
        if (myDictionary.ContainsKey(LevelText2M)) { BestCumScore2M = myDictionary[LevelText2M]; }
        if (myDictionary.ContainsKey(LevelText3M)) { BestCumScore3M = myDictionary[LevelText3M]; }

        SuperScore = BestCumScore1N + BestCumScore2N + BestCumScore3N + BestCumScore1A + BestCumScore2A + 
            BestCumScore3A + BestCumScore1M + BestCumScore2M + BestCumScore3M;
        PlayerPrefs.SetFloat("TheSuperScore", SuperScore);

    }
    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// The result depends only on the Level1–Level3 flags. Level 1 is always open, Level1 opens
    /// level 2, and Level2 or Level3 opens both. Each Play method calls this last, so these states
    /// replace the button changes those methods made just before.
    /// </summary>
    public void MyNewLevels()
    {
        Level1But.SetActive(true);
        Level2But.SetActive(false);
        Level3But.SetActive(false);
        Level2OffBut.SetActive(true);
        Level3OffBut.SetActive(true);
        if (Level1)
        {
            Level2But.SetActive(true);
            Level3But.SetActive(false);
            Level2OffBut.SetActive(false);
            Level3OffBut.SetActive(true);
        }
        if (Level2)
        {
            Level2But.SetActive(true);
            Level3But.SetActive(true);
            Level2OffBut.SetActive(false);
            Level3OffBut.SetActive(false);
        }
        if (Level3)
        {
            Level2But.SetActive(true);
            Level3But.SetActive(true);
            Level2OffBut.SetActive(false);
            Level3OffBut.SetActive(false);
        }
    }
    /// <summary>
    /// Example: a best of 150000 on Level1N beats the 100000 goal. Level1 becomes true and the
    /// level-1 win marker shows. With Level2N still at or below 200000, MyNewLevels leaves level 3
    /// showing its off button.
    /// </summary>
    public void PlayNovice()
    {
        RangeText1.SetActive(true);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);
        Level1RangeText.GetComponent<Text>().text = "Novice";
        Level2RangeText.GetComponent<Text>().text = "Novice";
        Level3RangeText.GetComponent<Text>().text = "Novice";
        CheckMyScores();
        // The comparison is strict, so a best exactly equal to the goal does not unlock the next
        // level.
        if (BestCumScore1N > GoalCumScoreN1)
        {
            Level2OffBut.SetActive(false);
            Level2But.SetActive(true);
            Level1But.SetActive(true);
            WinL1N.SetActive(true);
            Level1 = true;
            RangeText2.SetActive(true);
            RangeText3.SetActive(false);

        }
        if (BestCumScore2N > GoalCumScoreN2)
        {
            Level3OffBut.SetActive(false);
            Level3But.SetActive(true);
            WinL2N.SetActive(true);
            Level2 = true;
            RangeText3.SetActive(true);
        }
        if (BestCumScore3N > GoalCumScoreN3)
        {
            WinLGameN.SetActive(true);
            NoviceGameWon = true;
            // Beating the third Novice goal unlocks the Archer rank button.
            PlayArcherBut.SetActive(true);
            PlayArcherOffBut.SetActive(false);
            Level3 = true;
        }
        // Exactly one rank flag is left true. The loadLevelNGame methods read it to pick the
        // scene.
        NoviceGame = true;
        ArcherGame = false;
        MasterGame = false;
        MyNewLevels();

        PlayingRank.GetComponent<Text>().text = "Novice";

        PlayerPrefs.SetString("MyGame", "Novice");
     }

    public void PlayArcher()
    {
        RangeText1.SetActive(true);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);
        Level1RangeText.GetComponent<Text>().text = "Archer";
        Level2RangeText.GetComponent<Text>().text = "Archer";
        Level3RangeText.GetComponent<Text>().text = "Archer";
        CheckMyScores();
        // Clears the flags so that unlocks from a previously viewed rank do not shape this rank's
        // buttons.
        Level1 = false;
        Level2 = false;
        Level3 = false;
        if (BestCumScore1A > GoalCumScoreA1)
        {
            Level2OffBut.SetActive(false);
            Level2But.SetActive(true);
            WinL1A.SetActive(true);
            Level1 = true;
            RangeText2.SetActive(true);
            RangeText3.SetActive(false);

        }
        if (BestCumScore2A > GoalCumScoreA2)
        {
            Level3OffBut.SetActive(false);
            Level3But.SetActive(true);
            WinL2A.SetActive(true);
            Level2 = true;
            RangeText3.SetActive(true);
        }
        if (BestCumScore3A > GoalCumScoreA3)
        {
            WinLGameA.SetActive(true);
            ArcherGameWon = true;
            // Beating the third Archer goal unlocks the Master rank button.
            PlayMasterBut.SetActive(true);
            PlayMasterOffBut.SetActive(false);
            Level3 = true;
        }
        NoviceGame = false;
        ArcherGame = true;
        MasterGame = false;
        CheckMyScores();
        MyNewLevels();

        PlayingRank.GetComponent<Text>().text = "Archer";

        PlayerPrefs.SetString("MyGame", "Archer");

     }

    public void PlayMaster()
    {
        RangeText1.SetActive(true);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);
        Level1RangeText.GetComponent<Text>().text = "Master";
        Level2RangeText.GetComponent<Text>().text = "Master";
        Level3RangeText.GetComponent<Text>().text = "Master";
        CheckMyScores();
        Level1 = false;
        Level2 = false;
        Level3 = false;
        if (BestCumScore1M > GoalCumScoreM1)
        {
            Level2OffBut.SetActive(false);
            Level2But.SetActive(true);
            WinL1M.SetActive(true);
            Level1 = true;
            RangeText2.SetActive(true);
            RangeText3.SetActive(false);

        }
        if (BestCumScore2M > GoalCumScoreM2)
        {
            Level3OffBut.SetActive(false);
            Level3But.SetActive(true);
            WinL2M.SetActive(true);
            Level2 = true;
            RangeText3.SetActive(true);
        }
        // Master has no higher rank, so winning here only shows the marker and sets Level3.
        if (BestCumScore3M > GoalCumScoreM3)
        {
            WinLGameM.SetActive(true);
            MasterGameWon = true;
            Level3 = true;
        }
        NoviceGame = false;
        ArcherGame = false;
        MasterGame = true;
        CheckMyScores();
        MyNewLevels();

        PlayingRank.GetComponent<Text>().text = "Master";

        PlayerPrefs.SetString("MyGame", "Master");

    }

    public void ResumeGame()
    {
        // Restores normal time flow after PauseGame set the time scale to zero.
        Time.timeScale = 1;
    }
    public void PauseGame()
    {
        Time.timeScale = 0;
    }
    public void LoadGameOptions()
    {
        SceneManager.LoadScene("Intro");
    }
    /// <summary>
    /// The scene comes from the rank flag set by the last Play method. If no rank has been picked,
    /// no scene loads.
    /// </summary>
    public void loadLevel1Game()
    {
        if (NoviceGame)
        {

            GameLevel = "Level1N";
            SceneManager.LoadScene("NoviceLevel1");
        }
        if (ArcherGame)
        {

            GameLevel = "Level1A";
            SceneManager.LoadScene("ArcherLevel1");
        }
        if (MasterGame)
        {

            GameLevel = "Level1M";
            SceneManager.LoadScene("MasterLevel1");
        }
        // These writes still run after LoadScene, because the new scene finishes loading on a
        // later frame. RangeHitSpot reads MyLevel in its Start to build its dictionary key.
        PlayerPrefs.SetString("MyLevel", GameLevel);
        PlayerPrefs.SetString("ThisLevel", "Level 1");


    }

    /// <summary>
    /// Same pattern as level 1, for the level-2 scenes.
    /// </summary>
    public void loadLevel2Game()
    {
        if (NoviceGame)
        {

            GameLevel = "Level2N";
            SceneManager.LoadScene("NoviceLevel2");
        }
        if (ArcherGame)
        {

            GameLevel = "Level2A";
            SceneManager.LoadScene("ArcherLevel2");
        }
        if (MasterGame)
        {

            GameLevel = "Level2M";
            SceneManager.LoadScene("MasterLevel2");
        }
        PlayerPrefs.SetString("MyLevel", GameLevel);
        PlayerPrefs.SetString("ThisLevel", "Level 2");
    }
    /// <summary>
    /// Same pattern as level 1, for the level-3 scenes.
    /// </summary>
    public void loadLevel3Game()
    {
        if (NoviceGame)
        {

            GameLevel = "Level3N";
            SceneManager.LoadScene("NoviceLevel3");
        }
        if (ArcherGame)
        {

            GameLevel = "Level3A";
            SceneManager.LoadScene("ArcherLevel3");
        }
        if (MasterGame)
        {

            GameLevel = "Level3M";
            SceneManager.LoadScene("MasterLevel3");
        }
        PlayerPrefs.SetString("MyLevel", GameLevel);
        PlayerPrefs.SetString("ThisLevel", "Level 3");
    }


    public void doExitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Loading another scene destroys this object, so saving here also keeps changes across scene
    /// changes, not only on quit.
    /// </summary>
    private void OnDisable()
    {
        ES3.Save("myDictionary", myDictionary);
        PlayerPrefs.Save();
    }

    private void OnApplicationQuit()
    {
        ES3.Save("myDictionary", myDictionary);
        PlayerPrefs.Save();
    }
}
