/*
 * Drives a menu scene that picks the next level from the total of saved per-level best scores.
 * Start loads a score dictionary through ES3, reads the rank and combination index from
 * PlayerPrefs, publishes fixed goal thresholds, and calls CheckMyScores. CheckMyScores fills nine
 * best-score fields from keys built from that index and sums them into SuperScore. PlaytheGame
 * maps that total onto ranges: three wide bands set the tier flags and nine narrow ones choose the
 * level. A loadLevelNGame method then turns flags and level into a key such as Level2A and loads
 * the gameplay scene. The dictionary and PlayerPrefs are saved on disable and on quit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SingleSceneGameManager3 : MonoBehaviour {
	public GameObject IntroCanvas;
	public Text RankText;
	string Rank;
	Text SuperScoreText;
	string NpwComb;
	string Avatar;
	string GameLevel;
	string LevelText1N;
	string LevelText2N;
	string LevelText3N;
	string LevelText1A;
	string LevelText2A;
	string LevelText3A;
	string LevelText1M;
	string LevelText2M;
	string LevelText3M;

	/// <summary>
	/// Static, so all instances of this class share it. Keys are the combination index plus a level
	/// tag, for example "2Level1N" when NpwComb is "2".
	/// </summary>
	public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();

	/// <summary>
	/// Best score per level: the digit is the level and N, A or M is the tier. A field keeps its
	/// prior value when its key is absent, so unsaved levels stay 0.
	/// </summary>
	float BestCumScore1N;
	float BestCumScore2N;
	float BestCumScore3N;
	float BestCumScore1A;
	float BestCumScore2A;
	float BestCumScore3A;
	float BestCumScore1M;
	float BestCumScore2M;
	float BestCumScore3M;
	/// <summary>
	/// Goals assigned in Start, from 100000 up to 700000; PlaytheGame uses the first eight as range
	/// bounds.
	/// </summary>
	float GoalCumScoreN1;
	float GoalCumScoreN2;
	float GoalCumScoreN3;
	float GoalCumScoreA1;
	float GoalCumScoreA2;
	float GoalCumScoreA3;
	float GoalCumScoreM1;
	float GoalCumScoreM2;
	float GoalCumScoreM3;
	float BestCumScoreNovice;
	float BestCumScoreArcher;
	float BestCumScoreMaster;
	float CumGoalScoreNovice;
	float CumGoalScoreArcher;
	float CumGoalScoreMaster;
	float SuperScore;
	/// <summary>
	/// Set only in PlaytheGame and all false on a fresh instance; the loadLevel methods here do not
	/// set them.
	/// </summary>
	bool NoviceGame;
	bool ArcherGame;
	bool MasterGame;

	// Use this for initialization
	void Start () {
		// The current (initially empty) dictionary is passed as the default value for the load.
		myDictionary = ES3.Load <Dictionary <string, float>>("myDictionary", myDictionary);

		// GetString yields an empty string for a missing key, and then keys are just the level
		// tags, such as "Level1N".
		NpwComb = PlayerPrefs.GetString ("MyNpwCombIndex");

		GameLevel = PlayerPrefs.GetString ("MyLevel");
		Rank = PlayerPrefs.GetString ("MyGame");

		// With no stored rank the label shows Novice; nothing is written back.
		if (Rank == "") {
			RankText.text = "Novice";
		} else {
			RankText.text = Rank;
		}

		GoalCumScoreN1 = 100000.0f;
		GoalCumScoreN2 = 200000.0f;
		GoalCumScoreN3 = 300000.0f;
		GoalCumScoreA1 = 400000.0f;
		GoalCumScoreA2 = 450000.0f;
		GoalCumScoreA3 = 500000.0f;
		GoalCumScoreM1 = 600000.0f;
		GoalCumScoreM2 = 650000.0f;
		GoalCumScoreM3 = 700000.0f;

		// Publishes the nine goals under GoalN1 through GoalM3 every time Start runs.
		PlayerPrefs.SetFloat ("GoalN1" , GoalCumScoreN1);
		PlayerPrefs.SetFloat ("GoalN2" , GoalCumScoreN2);
		PlayerPrefs.SetFloat ("GoalN3" , GoalCumScoreN3);
		PlayerPrefs.SetFloat ("GoalA1" , GoalCumScoreA1);
		PlayerPrefs.SetFloat ("GoalA2" , GoalCumScoreA2);
		PlayerPrefs.SetFloat ("GoalA3" , GoalCumScoreA3);
		PlayerPrefs.SetFloat ("GoalM1" , GoalCumScoreM1);
		PlayerPrefs.SetFloat ("GoalM2" , GoalCumScoreM2);
		PlayerPrefs.SetFloat ("GoalM3" , GoalCumScoreM3);

		// Resets BestScore to 0 on every start.
		PlayerPrefs.SetFloat ("BestScore", 0.0f);

		//Of  Novice Level 1
		BestCumScore1N = -0.1f;
		// Uses the -0.1 marker and fields still at 0; CheckMyScores recomputes the total from
		// saved data right after.
		SuperScore = BestCumScore1N + BestCumScore2N + BestCumScore3N + BestCumScore1A + BestCumScore2A + BestCumScore3A + BestCumScore1M + BestCumScore2M + BestCumScore3M;

		CheckMyScores();
	}

	public void CheckMyScores() {

		// Keys are rebuilt from NpwComb, so each combination index reads its own nine scores.
		LevelText1N = NpwComb + "Level1N";
		LevelText2N = NpwComb + "Level2N";
		LevelText3N = NpwComb + "Level3N";
		LevelText1A = NpwComb + "Level1A";
		LevelText2A = NpwComb + "Level2A";
		LevelText3A = NpwComb + "Level3A";
		LevelText1M = NpwComb + "Level1M";
		LevelText2M = NpwComb + "Level2M";
		LevelText3M = NpwComb + "Level3M";

		if (myDictionary.ContainsKey (LevelText1N)) {
			BestCumScore1N = myDictionary [LevelText1N];
		}
		if (myDictionary.ContainsKey (LevelText2N)) {
			BestCumScore2N = myDictionary [LevelText2N];
		}
		if (myDictionary.ContainsKey (LevelText3N)) {
			BestCumScore3N = myDictionary [LevelText3N];
		}
		if (myDictionary.ContainsKey (LevelText1A)) {
			BestCumScore1A = myDictionary [LevelText1A];
		}
		if (myDictionary.ContainsKey (LevelText2A)) {
			BestCumScore2A = myDictionary [LevelText2A];
		}
		if (myDictionary.ContainsKey (LevelText3A)) {
			BestCumScore3A = myDictionary [LevelText3A];
		}
		if (myDictionary.ContainsKey (LevelText1M)) {
			BestCumScore1M = myDictionary [LevelText1M];
		}
		if (myDictionary.ContainsKey (LevelText2M)) {
			BestCumScore2M = myDictionary [LevelText2M];
		}
		if (myDictionary.ContainsKey (LevelText3M)) {
			BestCumScore3M = myDictionary [LevelText3M];
		}

		// Example: 1N at 120000 and 2N at 90000 with the rest 0 give 210000, stored as
		// TheSuperScore.
		SuperScore = BestCumScore1N + BestCumScore2N + BestCumScore3N + BestCumScore1A + BestCumScore2A + BestCumScore3A + BestCumScore1M + BestCumScore2M + BestCumScore3M;

		print ("BestCumScore1N is  " + BestCumScore1N);
		print ("BestCumScore2N is  " + BestCumScore2N);
		print ("BestCumScore3N is  " + BestCumScore3N);
		print ("SuperScore is  " + SuperScore);

		PlayerPrefs.SetFloat ("TheSuperScore", SuperScore);
	}

	public void PlaytheGame(){
		// Refreshes SuperScore before any range test.
		CheckMyScores();

		//check if total Scores are < GoalCumScoreN3 (in Novice game ie SuperScore < 300000)
		if (SuperScore < GoalCumScoreN3 && SuperScore > -0.2f) {
		// The -0.2 lower bound admits the -0.1 total of a player with no saved scores; a total at
		// or below -0.2 sets no flags and loads nothing.
		NoviceGame = true;
		ArcherGame = false;
		MasterGame = false;
		}

		//If in Novice game
		if (SuperScore < GoalCumScoreN1 && SuperScore > -0.2f) {
			// Example: with nothing saved, SuperScore is -0.1, which lands here and opens Novice
			// level 1.
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel1Game ();
		} 
		// Lower bounds use >= and upper bounds use <, so a boundary such as exactly 100000 belongs
		// to the higher level, and any total above -0.2 matches exactly one range.
		if (SuperScore >= GoalCumScoreN1 && SuperScore < GoalCumScoreN2) {
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel2Game ();
		} 

		if (SuperScore >= GoalCumScoreN2 && SuperScore < GoalCumScoreN3) {
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel3Game ();
		}

		//If in Archer game
		if (SuperScore >= GoalCumScoreN3 && SuperScore < GoalCumScoreA3) {
			// The Archer band covers 300000 up to but not including 500000.
			NoviceGame = false;
			ArcherGame = true;
			MasterGame = false;
		}
		if (SuperScore >= GoalCumScoreN3 && SuperScore < GoalCumScoreA1) {
			// Example: 420000 sets the Archer flags above, fails this test and matches the next
			// one, which stores Level2A.
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel1Game ();
		} 
		if (SuperScore >= GoalCumScoreA1 && SuperScore < GoalCumScoreA2) {
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel2Game ();
		} 

		if (SuperScore >= GoalCumScoreA2 && SuperScore < GoalCumScoreA3) {
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel3Game ();
		}

		//If in Master game
			if (SuperScore >= GoalCumScoreA3) {
			// The Master band has no upper bound.
			NoviceGame = false;
			ArcherGame = false;
			MasterGame = true;

		}
		if (SuperScore >= GoalCumScoreA3 && SuperScore < GoalCumScoreM1) {
			PlayerPrefs.SetString ("MyGame", "Master");
			loadLevel1Game ();
		}
		if (SuperScore >= GoalCumScoreM1 && SuperScore < GoalCumScoreM2) {
			PlayerPrefs.SetString ("MyGame", "Master");
			loadLevel2Game ();
		} 

		// Every total of 650000 or more goes to Master level 3.
		if (SuperScore >= GoalCumScoreM2) {
			PlayerPrefs.SetString ("MyGame", "Master");
			loadLevel3Game ();
		}
	}

	public void ResumeGame(){
		// A time scale of 1 restores normal speed for scaled time.
		Time.timeScale = 1;

	}

	public void PauseGame(){
		// Zero freezes scaled time, such as Time.deltaTime and physics steps.
		Time.timeScale = 0;		
	}

	public void LoadGameOptions(){
		SceneManager.LoadScene ("Intro");
	}

	public void loadLevel1Game() {

		// When called from PlaytheGame exactly one flag is true, because the three flag bands do
		// not overlap.
		if (NoviceGame) {
			GameLevel = "Level1N";
		}
		if (ArcherGame) {
			GameLevel = "Level1A";
		}
		if (MasterGame) {
			GameLevel = "Level1M";
		}

		// If no flag is true, GameLevel keeps the MyLevel value read in Start.
		PlayerPrefs.SetString ("MyLevel", GameLevel);


		PlayerPrefs.SetString ("ThisLevel", "Level 1");
		// All three loadLevel methods open the same gameplay scene; only the stored keys differ.
		SceneManager.LoadScene ("ArcherSingleSceneQ2A");

	}

	public void loadLevel2Game() {

		// Same selection as level 1, with the level 2 tag.
		if (NoviceGame) {
			GameLevel = "Level2N";
		}
		if (ArcherGame) {
			GameLevel = "Level2A";
		}
		if (MasterGame) {
			GameLevel = "Level2M";
		}

		PlayerPrefs.SetString ("MyLevel", GameLevel);
		PlayerPrefs.SetString ("ThisLevel", "Level 2");
		SceneManager.LoadScene ("ArcherSingleSceneQ2A");

	}

	public void loadLevel3Game() {

		// Same selection as level 1, with the level 3 tag.
		if (NoviceGame) {
			GameLevel = "Level3N";
		}
		if (ArcherGame) {
			GameLevel = "Level3A";
		}
		if (MasterGame) {
			GameLevel = "Level3M";
		}

		PlayerPrefs.SetString ("MyLevel", GameLevel);
		PlayerPrefs.SetString ("ThisLevel", "Level 3");
		SceneManager.LoadScene ("ArcherSingleSceneQ2A");

	}

	public void doExitGame() {
		Application.Quit();
	}

	public void OnDisable(){
		// Writes the dictionary under the key Start loads it from, then flushes PlayerPrefs to
		// disk.
		ES3.Save <Dictionary <string, float>>("myDictionary", myDictionary);
		PlayerPrefs.Save ();
	}

	public void OnApplicationQuit()
	{   
		// The same save as OnDisable, also run when the application quits.
		ES3.Save <Dictionary <string, float>>("myDictionary", myDictionary);
		PlayerPrefs.Save ();
	}

}
