/*
 * Runs the rank and level selection screen. Start loads the saved dictionary, picks the avatar
 * background, publishes fixed goals to PlayerPrefs and locks the UI. Each Play button refreshes
 * the player's best score for nine rank-level slots through CheckMyScores. It then compares those
 * scores with their goals to set the Level flags and badges, and lets MyNewLevels set the level
 * buttons from the flags. Level buttons record the chosen slot and load the shooting scene. The
 * dictionary is saved whenever the object is disabled or the app quits.
 */
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class SingleSceneGameManager : MonoBehaviour
{
    public GameObject IntroCanvas;
    public GameObject Level1But;
    public GameObject Level2But;
    public GameObject Level3But;

    public GameObject Level2OffBut;
    public GameObject Level3OffBut;


    /// <summary>
    /// Badges for each rank, matched by the N, A and M suffixes used in PlayNovice, PlayArcher and
    /// PlayMaster.
    /// </summary>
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

    /// <summary>
    /// Start shows BakEric only when the stored avatar is "Eric", and shows BakErica for any other
    /// value, including an unset one.
    /// </summary>
    public GameObject BakEric;
    public GameObject BakErica;

    private Text SuperScoreText;

    private string NpwComb;
    private string Avatar;

    private string GameLevel;

    /// <summary>
    /// Dictionary keys that CheckMyScores builds from the combination string plus a slot suffix.
    /// </summary>
    private string LevelText1N;
    private string LevelText2N;
    private string LevelText3N;
    private string LevelText1A;
    private string LevelText2A;
    private string LevelText3A;
    private string LevelText1M;
    private string LevelText2M;
    private string LevelText3M;

    private string MyAvatar;

    private bool Level1;
    private bool Level2;
    private bool Level3;

    /// <summary>
    /// Best cumulative score per slot, copied from the dictionary. A slot with no entry keeps its
    /// earlier value, which is 0 unless set otherwise.
    /// </summary>
    private float BestCumScore1N;
    private float BestCumScore2N;
    private float BestCumScore3N;

    private float BestCumScore1A;
    private float BestCumScore2A;
    private float BestCumScore3A;

    private float BestCumScore1M;
    private float BestCumScore2M;
    private float BestCumScore3M;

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

    /// <summary>
    /// The rank selected last. Each Play method sets exactly one of these to true, and the
    /// loadLevel methods use it to name the slot.
    /// </summary>
    private bool NoviceGame;
    private bool ArcherGame;
    private bool MasterGame;

    

    /// <summary>
    /// Static, so it outlives scene changes and is shared with any other instance.
    /// </summary>
    public static  Dictionary <string, float> myDictionary = new Dictionary<string, float>();

    // Start is called before the first frame update
    void Start()
    {

        // Easy Save falls back to the current dictionary when nothing is saved under the key.
        myDictionary = ES3.Load<Dictionary<string, float>>("myDictionary", myDictionary);
       
         NpwComb = PlayerPrefs.GetString("MyNpwCombIndex");
         MyAvatar = PlayerPrefs.GetString("MyAvatarIndex");

         if (MyAvatar == "Eric")
         {
             BakEric.SetActive(true);
             BakErica.SetActive(false);
         }
         else
         {
             BakEric.SetActive(false);
             BakErica.SetActive(true);
         }

        // Fixed goals, 100000 apart within Novice and 50000 apart within Archer and Master. They
        // are stored as GoalN1 to GoalM3 for other scenes to read.
        GoalCumScoreN1 = 100000f;
        GoalCumScoreN2 = 200000f;
        GoalCumScoreN3 = 300000f;

        GoalCumScoreA1 = 400000f;
        GoalCumScoreA2 = 450000f;
        GoalCumScoreA3 = 500000f;

        GoalCumScoreM1 = 600000f;
        GoalCumScoreM2 = 650000f;
        GoalCumScoreM3 = 700000f;

        PlayerPrefs.SetFloat("GoalN1", GoalCumScoreN1);
        PlayerPrefs.SetFloat("GoalN2", GoalCumScoreN2);
        PlayerPrefs.SetFloat("GoalN3", GoalCumScoreN3);

        PlayerPrefs.SetFloat("GoalA1", GoalCumScoreA1);
        PlayerPrefs.SetFloat("GoalA2", GoalCumScoreA2);
        PlayerPrefs.SetFloat("GoalA3", GoalCumScoreA3);

        PlayerPrefs.SetFloat("GoalM1", GoalCumScoreM1);
        PlayerPrefs.SetFloat("GoalM2", GoalCumScoreM2);
        PlayerPrefs.SetFloat("GoalM3", GoalCumScoreM3);

        // BestScore is reset to 0 every time this screen starts.
        PlayerPrefs.SetFloat("BestScore", 0f);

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

        // Only Novice can be played until its third goal is passed; the Off buttons stand in for
        // the locked ranks.
        PlayArcherBut.SetActive(false);
        PlayArcherOffBut.SetActive(true);
        PlayMasterBut.SetActive(false);
        PlayMasterOffBut.SetActive(true);
        PlayNoviceBut.SetActive(true);

        // Level buttons stay hidden until a rank is chosen, which calls MyNewLevels.
        Level1But.SetActive(false);
        Level2But.SetActive(false);
        Level3But.SetActive(false);

        Level2OffBut.SetActive(false);
        Level3OffBut.SetActive(false);

        RangeText1.SetActive(false);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);

        // This value is used when no Level1N entry exists, in which case the slot adds -0.1 to the
        // SuperScore sum.
        BestCumScore1N = -0.1f;

    }

    /// <summary>
    /// Builds the nine keys from NpwComb; for example, "42" gives "42Level1N" through "42Level3M".
    /// It refreshes each best score found and stores the total under "TheSuperScore". A missing key
    /// doesn't reset its field, so an earlier value stays in the total.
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

        if (myDictionary.ContainsKey(LevelText1N))
        {

            BestCumScore1N = myDictionary[LevelText1N];

        }

        if (myDictionary.ContainsKey(LevelText2N))
        {

            BestCumScore2N = myDictionary[LevelText2N];
           
        }

        if (myDictionary.ContainsKey(LevelText3N))
        {

            BestCumScore3N = myDictionary[LevelText3N];
           
        }

        if (myDictionary.ContainsKey(LevelText1A))
        {

            BestCumScore1A = myDictionary[LevelText1A];
          
        }


        if (myDictionary.ContainsKey(LevelText2A))
        {

            BestCumScore2A = myDictionary[LevelText2A];
          
        }

        if (myDictionary.ContainsKey(LevelText3A))
        {

            BestCumScore3A = myDictionary[LevelText3A];

        }

        if (myDictionary.ContainsKey(LevelText1M))
        {

            BestCumScore1M = myDictionary[LevelText1M];
         
        }

        if (myDictionary.ContainsKey(LevelText2M))
        {

            BestCumScore2M = myDictionary[LevelText2M];
           
        }

        if (myDictionary.ContainsKey(LevelText3M))
        {

            BestCumScore3M = myDictionary[LevelText3M];

        }

        // Example: Novice best scores of 120000, 90000 and 0, with no other entries, sum to
        // 210000.
        SuperScore = BestCumScore1N + BestCumScore2N + BestCumScore3N + BestCumScore1A + BestCumScore2A + BestCumScore3A + BestCumScore1M + BestCumScore2M + BestCumScore3M;
        PlayerPrefs.SetFloat("TheSuperScore", SuperScore);
    }

    void Update()
    {
       
    }

    /// <summary>
    /// Level 1 is always playable. The Level1 flag unlocks level 2, and Level2 or Level3 unlock
    /// both 2 and 3. With no flag set, both Off buttons show. Each Play method calls this after its
    /// goal checks, so these button states are the ones that remain.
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
    public void PlayNovice()
    {
        RangeText1.SetActive(true);
        RangeText2.SetActive(false);
        RangeText3.SetActive(false);
        Level1RangeText.GetComponent<Text>().text = "Novice";
        Level2RangeText.GetComponent<Text>().text = "Novice";
        Level3RangeText.GetComponent<Text>().text = "Novice";

        // Scores must be refreshed first because the checks below read the BestCumScore fields.
        // Each comparison is strict: a Level1N best of exactly 100000 doesn't unlock level 2, but
        // 100001 does.
        CheckMyScores();

        //Congratulate when different cumulative score obtained for any level received.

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

        // Passing the third Novice goal is what unlocks the Archer rank button.
        if (BestCumScore3N > GoalCumScoreN3)
        {
            WinLGameN.SetActive(true);
            NoviceGameWon = true;
            PlayArcherBut.SetActive(true);
            PlayArcherOffBut.SetActive(false);
            Level3 = true;
        }


        NoviceGame = true;
        ArcherGame = false;
        MasterGame = false;

        MyNewLevels();
        PlayingRank.GetComponent<Text>().text = "Novice";
        // The chosen rank is stored under "MyGame", which the range scene reads in its Start.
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

        // Passing the third Archer goal unlocks the Master rank button.
        if (BestCumScore3A > GoalCumScoreA3)
        {
            WinLGameA.SetActive(true);
            ArcherGameWon = true;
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

        // The third Master goal shows its badge but unlocks no further rank.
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

        Time.timeScale = 1f;
    }

    public void PauseGame()
    {

        Time.timeScale = 0f;

    }

    public void LoadGameOptions()
    {

        SceneManager.LoadScene("Intro");

    }

    /// <summary>
    /// SceneManager.LoadScene completes on the next frame, so the preferences below are written
    /// before the new scene starts. GameLevel combines the level number with the rank suffix, for
    /// example Level1A after PlayArcher. If no rank was chosen, GameLevel keeps its earlier value.
    /// </summary>
    public void loadLevel1EricGuyGame()
    {

        SceneManager.LoadScene("ArcherSingleSceneQ2A");

        if (NoviceGame)
        {
            GameLevel = "Level1N";
        }

        if (ArcherGame)
        {
            GameLevel = "Level1A";
        }

        if (MasterGame)
        {
            GameLevel = "Level1M";
        }

        PlayerPrefs.SetString("MyLevel", GameLevel);

        PlayerPrefs.SetString("ThisLevel", "Level 1");


    }

    public void loadLevel2EricGuyGame()
    {
        SceneManager.LoadScene("ArcherSingleSceneQ2A");

        if (NoviceGame)
        {
            GameLevel = "Level2N";
        }

        if (ArcherGame)
        {
            GameLevel = "Level2A";
        }

        if (MasterGame)
        {
            GameLevel = "Level2M";
        }

        PlayerPrefs.SetString("MyLevel", GameLevel);

        PlayerPrefs.SetString("ThisLevel", "Level 2");

    }
    public void loadLevel3EricGuyGame()
    {
        SceneManager.LoadScene("ArcherSingleSceneQ2A");

        if (NoviceGame)
        {
            GameLevel = "Level3N";
        }

        if (ArcherGame)
        {
            GameLevel = "Level3A";
        }

        if (MasterGame)
        {
            GameLevel = "Level3M";
        }

        PlayerPrefs.SetString("MyLevel", GameLevel);

        PlayerPrefs.SetString("ThisLevel", "Level 3");
    }

    /// <summary>
    /// Quitting raises OnApplicationQuit below, which saves the dictionary and PlayerPrefs.
    /// </summary>
    public void doExitGame()
    {
        Application.Quit();

    }

 


    /// <summary>
    /// OnDisable also runs when this scene unloads, such as when a level button loads the shooting
    /// scene, so scores are saved before leaving the menu.
    /// </summary>
    private void OnDisable()
    {
        ES3.Save("myDictionary", myDictionary);

        PlayerPrefs.Save();
    }

    void OnApplicationQuit()
    {
        ES3.Save("myDictionary", myDictionary);

        PlayerPrefs.Save();
    }

}
