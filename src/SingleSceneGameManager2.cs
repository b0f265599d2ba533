/*
 * Drives a menu scene that picks the next level from saved per-level best scores. Start loads a
 * score dictionary through ES3, reads the player's rank and combination index from PlayerPrefs,
 * publishes fixed goal thresholds, and calls CheckMyScores. CheckMyScores fills nine per-level
 * best-score fields from dictionary keys built from that index and stores their sum. PlaytheGame
 * compares single level bests against the goals, records the rank under "MyGame", and calls a
 * loadLevelNGame method. That method turns the tier flags set just before it into a level key and
 * loads the gameplay scene. The dictionary and PlayerPrefs are saved when the component is
 * disabled or the application quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class SingleSceneGameManager2 : MonoBehaviour {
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
	/// Static, so every instance of this class shares it; Start replaces it with the loaded copy.
	/// Keys are the combination index followed by a level tag, for example "2Level1N" when NpwComb
	/// is "2".
	/// </summary>
	public static Dictionary<string, float> myDictionary = new Dictionary<string, float>();

	/// <summary>
	/// Best score per level: the digit is the level and N, A or M is the tier. A field keeps its
	/// previous value when its key is missing, so levels never saved stay 0.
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
	/// Goals assigned in Start, rising from 100000 for Novice level 1 to 700000 for Master level 3.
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
	/// Read by the loadLevel methods, which test Novice, then Archer, then Master; if more than one
	/// is true, the last match sets GameLevel.
	/// </summary>
	bool NoviceGame;
	bool ArcherGame;
	bool MasterGame;

	// Use this for initialization
	void Start () {
		// The current (initially empty) dictionary is passed as the default value for the load.
		myDictionary = ES3.Load <Dictionary <string, float>>("myDictionary", myDictionary);

		// GetString yields an empty string for a missing key, and then the dictionary keys are
		// just the level tags, such as "Level1N".
		NpwComb = PlayerPrefs.GetString ("MyNpwCombIndex");

		GameLevel = PlayerPrefs.GetString ("MyLevel");
		Rank = PlayerPrefs.GetString ("MyGame");
		// With no stored rank the label shows Novice; nothing is written back to PlayerPrefs here.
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

		PlayerPrefs.SetFloat ("BestScore", 0.0f);
		// Marks Novice level 1 as unplayed; CheckMyScores overwrites it only when the key exists,
		// so with no saved scores the sum becomes -0.1.
		BestCumScore1N = -0.10f;
		CheckMyScores();

	}

	public void CheckMyScores() {

		// Keys are rebuilt from NpwComb, so each combination index reads its own set of nine
		// scores.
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

		// Example: 1N at 120000, 2N at 90000 and the rest at 0 give 210000, which is stored as
		// TheSuperScore.
		SuperScore = BestCumScore1N + BestCumScore2N + BestCumScore3N + BestCumScore1A + BestCumScore2A + BestCumScore3A + BestCumScore1M + BestCumScore2M + BestCumScore3M;		

		print ("BestCumScore1N is  " + BestCumScore1N);
		print ("BestCumScore2N is  " + BestCumScore2N);
		print ("BestCumScore3N is  " + BestCumScore3N);
		print ("SuperScore is  " + SuperScore);

		PlayerPrefs.SetFloat ("TheSuperScore", SuperScore);
	}

	public void PlaytheGame(){
		// Refreshes the best-score fields before any comparison.
		CheckMyScores();

		// Each tier block sets its flags before its own load calls, so those calls build that
		// tier's level key.
		if (BestCumScore1N < GoalCumScoreN3) {
			NoviceGame = true;
			ArcherGame = false;
			MasterGame = false;
		}

		//If in Novice game
		if (BestCumScore1N < GoalCumScoreN1) {
			// Novice level 1 below 100000 chooses level 1. A score of exactly 100000 passes
			// neither this test nor the next one.
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel1Game ();
		} 
		if (BestCumScore1N > GoalCumScoreN1) {
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel2Game ();
		} 

		// Depends only on Novice level 2 exceeding 200000, separately from the level 1 tests
		// above.
		if (BestCumScore2N > GoalCumScoreN2) {
			PlayerPrefs.SetString ("MyGame", "Novice");
			loadLevel3Game ();
		}

		//If in Archer game
		if (BestCumScore1A < GoalCumScoreA3) {
			// Archer flags depend on Archer level 1 being under 500000, and that holds while it is
			// unsaved (0).
			NoviceGame = false;
			ArcherGame = true;
			MasterGame = false;
		}

		// Entry to Archer level 1 depends on Novice level 3 passing 300000.
		if (BestCumScore3N > GoalCumScoreN3) {
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel1Game ();
		} 
		if (BestCumScore1A > GoalCumScoreA1) {
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel2Game ();
		} 

		if (BestCumScore2A > GoalCumScoreA2) {
			PlayerPrefs.SetString ("MyGame", "Archer");
			loadLevel3Game ();
		}

		//If in Master game
		if (BestCumScore1M < GoalCumScoreM3) {
			// Master flags depend on Master level 1 being under 700000.
			NoviceGame = false;
			ArcherGame = false;
			MasterGame = true;
		}

		// Entry to Master level 1 depends on Archer level 3 passing 500000.
		if (BestCumScore3A > GoalCumScoreA3) {
			PlayerPrefs.SetString ("MyGame", "Master");
			loadLevel1Game ();
		}
		if (BestCumScore1M > GoalCumScoreM1) {
			PlayerPrefs.SetString ("MyGame", "Master");
			loadLevel2Game ();
		} 

		if (BestCumScore2M > GoalCumScoreM2) {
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

		// Reloads scores, which leaves the tier flags untouched, so GameLevel follows the flags
		// the caller set.
		CheckMyScores();

		if (NoviceGame) {
			GameLevel = "Level1N";
		}
		if (ArcherGame) {
			GameLevel = "Level1A";
		}
		if (MasterGame) {
			GameLevel = "Level1M";
		}

		// If no flag is true, GameLevel keeps the MyLevel value read in Start; both keys are
		// written before the scene switch.
		PlayerPrefs.SetString ("MyLevel", GameLevel);


		PlayerPrefs.SetString ("ThisLevel", "Level 1");
		// All three loadLevel methods open the same gameplay scene; only the stored keys differ.
		SceneManager.LoadScene ("ArcherSingleSceneQ2A");

	}

	public void loadLevel2Game() {

		CheckMyScores();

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

		CheckMyScores();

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
