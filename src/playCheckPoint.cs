/*
 * Runs a timed checkpoint level. Start reads the level number from the PlayerPrefs key
 * "levelConditions", shows only that level's hurdle set, places the parking point and sets the
 * countdown held by tk2dCheckPoint. The player begins on foot with the joystick, and SelectVehicle
 * swaps in a helicopter or plane chosen through GameManager.Instance.vehicleNo, then sets
 * levelStarted so the countdown runs. Pause, level complete and game over share the GameManager
 * flags game_over, level_completed and pause, which the timer script also checks. End screens
 * slide in with iTween, and their oncomplete callbacks hide controls, show an ad and freeze time.
 */
using UnityEngine;

public class playCheckPoint : MonoBehaviour {

	/// <summary>
	/// Indexed by level number minus one, so levels 1 to 8 map to slots 0 to 7. Start calls
	/// SetActive on all eight slots, so each slot must be assigned.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[8];
	public GameObject m_camera;
	public GameObject parkingPoint;
	public GameObject joyStick;
	public GameObject pilot;
	public GameObject pilotCam;
	public GameObject startingJet;
	public GameObject heli;
	public GameObject heliCam;
	public GameObject plane;
	public GameObject planeCam;
	public GameObject planeControlles;
	public GameObject heliControlles;
	/// <summary>
	/// Stays false until SelectVehicle runs. While it is false, tk2dCheckPoint neither counts down
	/// nor ends the game.
	/// </summary>
	public bool levelStarted = false;
	/// <summary>
	/// HideControlles and ShowControlles test joystickOn, heliOn and planeOn in that order and act
	/// only on the first one that is true.
	/// </summary>
	public bool joystickOn;
	public bool heliOn;
	public bool planeOn;
	public Vector3 side = new Vector3(0, 400, 0);
	public int int_count;
	/// <summary>
	/// Set in Awake so tk2dCheckPoint can reach this instance through the static field.
	/// </summary>
	public static playCheckPoint playCheckScript;

	void Awake () {
		playCheckScript = this;
	}

	// Use this for initialization
	void Start () {
		TsAdsManager.InitializeAdmobInterstitial ();
		TsAdsManager.HideAdmob ();
		Time.timeScale = 1f;
		// Resets the shared GameManager flags to false so the countdown and its game-over check in
		// tk2dCheckPoint start fresh for this level.
		GameManager.Instance.rings_collected = 0;
		GameManager.Instance.fly = false;
		int_count = 0;
		GameManager.Instance.game_over = false;
		GameManager.Instance.level_completed = false;
		GameManager.Instance.pause = false;
		// All eight hurdle sets are turned off first, and only the current level's set is turned
		// back on below.
		for (int i = 0; i < 8; i++) {
			levels_hurdles [i].SetActive (false);
		}
		// The player starts on foot, so the joystick flag must be set before ShowControlles picks
		// which controls to show.
		joystickOn = true;
		heliOn = false;
		planeOn = false;
		ShowControlles ();
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		print ("You are playing level No" + levelNo);
		// levelConditions must be between 1 and 8; for example, level 3 enables levels_hurdles[2].
		levels_hurdles [levelNo - 1].SetActive (true);
		start_level ();

		// Levels 1, 4 and 8 share one parking spot, levels 3 and 6 share another, and levels 5 and
		// 7 share a third; level 2 has its own. A level outside 1 to 8 leaves the parking point
		// where the scene placed it.
		if (levelNo == 1) {
			parkingPoint.transform.localPosition = new Vector3 (1231.5f, 10.46f, 1935.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
		} else if (levelNo == 2) {
			parkingPoint.transform.localPosition = new Vector3 (1340.97f, 10.46f, 1710.47f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if (levelNo == 3) {
			parkingPoint.transform.localPosition = new Vector3 (1002f, 27.09f, 1444.5f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if (levelNo == 4) {
			parkingPoint.transform.localPosition = new Vector3 (1231.5f, 10.46f, 1935.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if(levelNo == 5){
			parkingPoint.transform.localPosition = new Vector3 (2120.8f, 10.8f, 1890.5f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if (levelNo == 6) {
			parkingPoint.transform.localPosition = new Vector3 (1002f, 27.09f, 1444.5f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if (levelNo == 7) {
			parkingPoint.transform.localPosition = new Vector3 (2120.8f, 10.8f, 1890.5f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}else if (levelNo == 8) {
			parkingPoint.transform.localPosition = new Vector3 (1231.5f, 10.46f, 1935.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
		}


	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>
	/// Stores vehicleNo under "VehicleNo" and branches on it. Values 1 and 2 enable the helicopter
	/// with a different model under Bell/Model. Values 3 and 5 enable a model child on both plane
	/// and startingJet, then call StartJet. Value 4 places the plane at a fixed local position and
	/// shows its SeaPlane child.
	/// </summary>
	void SelectVehicle(){

		PlayerPrefs.SetInt ("VehicleNo", GameManager.Instance.vehicleNo);

		// The on-foot parts are turned off before any branch runs, so a VehicleNo outside 1 to 5
		// leaves no vehicle or controls active while levelStarted still becomes true.
		GameObject.Find("FullData").transform.Find("Fx").gameObject.SetActive(false);
		GameObject.Find("Barish").transform.GetChild(0).gameObject.SetActive(false);
		joyStick.SetActive (false);
		pilot.SetActive(false);
		joystickOn = false;
		pilotCam.SetActive (false);
		if(PlayerPrefs.GetInt ("VehicleNo") == 1){
			heli.SetActive (true);
			heli.transform.Find("Bell").transform.Find("Model").transform.Find("ModelHeli1").gameObject.SetActive(true);
			heliControlles.SetActive (true);
			heliCam.SetActive (true);
			heliOn = true;
			// The tutorial opens half a second after the swap, through Invoke, and only while the
			// once-flag in ShowHeliTutorial is unset.
			Invoke("ShowHeliTutorial",0.5f);
		}else if(PlayerPrefs.GetInt ("VehicleNo") == 2){
			heli.SetActive (true);
			heli.transform.Find("Bell").transform.Find("Model").transform.Find("ModelHeli2").gameObject.SetActive(true);
			heliControlles.SetActive (true);
			heliCam.SetActive (true);
			heliOn = true;
			Invoke("ShowHeliTutorial",0.5f);
		}else if(PlayerPrefs.GetInt ("VehicleNo") == 3){
			plane.transform.Find("FighterJet").gameObject.SetActive (true);
			startingJet.transform.Find("FighterJet").gameObject.SetActive (true);
			StartJet();
			// Points the AutoCam under planeCam at the plane so that camera follows the selected
			// aircraft.
			planeCam.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Cameras.AutoCam>().SetTarget(plane.transform);
			Invoke("ShowPlaneTutorial",0.5f);
		}else if(PlayerPrefs.GetInt ("VehicleNo") == 4){
			// Turning isTrigger off makes the TasharenWater box collider physically solid for the
			// sea plane, instead of only raising trigger events.
			GameObject.Find("TasharenWater").GetComponent<BoxCollider>().isTrigger = false;
			plane.transform.localPosition =new Vector3(31.7f,25f,174.5f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("SeaPlane").gameObject.SetActive (true);
			planeControlles.SetActive (true);
			planeCam.SetActive (true);
			planeCam.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Cameras.AutoCam>().SetTarget(plane.transform);
			planeOn = true;
			Invoke("ShowPlaneTutorial",0.5f);
		}else if(PlayerPrefs.GetInt ("VehicleNo") == 5){
			plane.transform.Find("AirBus").gameObject.SetActive (true);
			startingJet.transform.Find("AirBus").gameObject.SetActive (true);
			StartJet();
			planeCam.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Cameras.AutoCam>().SetTarget(plane.transform);
			Invoke("ShowPlaneTutorial",0.5f);
		}
		GameObject.Find("pause_button").transform.Find("VehicleSelect").gameObject.SetActive(false);
		GameObject.Find("tk2dCamera").transform.Find("SelectVehicleText").gameObject.SetActive(false);
		levelStarted = true;

	}

	/// <summary>
	/// Shared by vehicles 3 and 5. It sets planeOn so that later calls to HideControlles and
	/// ShowControlles act on the plane controls.
	/// </summary>
	void StartJet(){
		plane.SetActive(true);
		planeCam.SetActive (true);
		planeControlles.SetActive (true);
		planeOn = true;
	}
	void OffJet(){
		startingJet.SetActive (false);
		planeControlles.SetActive (true);
		planeCam.SetActive (true);
		planeOn = true;
	}

	void ShowPlaneTutorial(){
		// planeOnceCheck lives on GameManager, so Tutorial1 opens only once while that flag stays
		// true.
		if(GameManager.Instance.planeOnceCheck == false ){
			GameManager.Instance.planeOnceCheck = true;
			GameObject.Find("pause_button").transform.Find("Tutorial1").gameObject.SetActive(true);
		}
	}
	void ShowHeliTutorial(){
		if (GameManager.Instance.heliOnceCheck == false ) {
			GameManager.Instance.heliOnceCheck = true;
			GameObject.Find("pause_button").transform.Find("HeliTutorial").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Reverses tk2dCheckPoint.pause_game. The pause flag, time scale and audio are restored first;
	/// then pause_screen slides back to local y 15, and ShowControlles runs when the tween
	/// completes.
	/// </summary>
	void resume_game(){
		GameManager.Instance.pause = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 15, "time", .5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear,
			"oncomplete","ShowControlles","oncompletetarget",gameObject));
	}

	void goto_menu(){
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.VisibleAdmob ();
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}

	void replay_game(){
		Time.timeScale = 1;
		// Writes the current level number back unchanged, then reloads checkpointmode so that
		// Start rebuilds the same level.
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		PlayerPrefs.SetInt ("levelConditions", levelNo);
		Application.LoadLevel ("checkpointmode");
	}

	void start_level(){
		AudioListener.pause = false;
		// Countdown seconds drop as the level rises: 100, 90, 80, 70, 60 and 50 for levels 1 to 6,
		// then 45 and 40 for levels 7 and 8. Any other value keeps whatever count tk2dCheckPoint
		// already holds.
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		if (levelNo == 1) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 100;
		} else if (levelNo == 2) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 90;
		} else if (levelNo == 3) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 80;
		} else if (levelNo == 4) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 70;
		} else if (levelNo == 5) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 60;
		} else if (levelNo == 6) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 50;
		} else if (levelNo == 7) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 45;
		} else if (levelNo == 8) {
			GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count = 40;
		}
	}

	/// <summary>
	/// Hides only the active control set, then moves the timer and pause button to local y 15 over
	/// 0.01 s; ShowControlles moves them back to local y 1.9.
	/// </summary>
	public void HideControlles(){

		if(joystickOn){
			joyStick.SetActive(false);
		}else if(heliOn){
			heliControlles.SetActive(false);
		}else if(planeOn){
			planeControlles.SetActive(false);
		}
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 15, "time", .01f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 15, "time", .01f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
	}

	public void ShowControlles(){
		if (joystickOn) {
			joyStick.SetActive (true);
		} else if (heliOn) {
			heliControlles.SetActive (true);
		} else if (planeOn) {
			planeControlles.SetActive (true);
		}
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 1.9f, "time", .1f, "islocal", true, "delay", 0.0f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 1.9f, "time", .1f, "islocal", true, "delay", 0.0f, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// level_completed is set immediately, so the countdown's game-over check and pause_game are
	/// both blocked during the 2.5 s wait before LevelComplete.
	/// </summary>
	public void CallLevelComplete(){
		GameManager.Instance.level_completed = true;
		Invoke ("LevelComplete", 2.5f);
	}

	public void LevelComplete(){
		GameManager.Instance.level_completed = true;
		HideControlles ();
		AudioListener.pause = true;
		// Level 8 gets game_complete_screen and every other level gets level_complete_screen; both
		// call chartAdd when the slide-in finishes.
		if (PlayerPrefs.GetInt ("levelConditions") == 8) { // On game finished
			iTween.MoveTo (GameObject.Find ("game_complete_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));
		}
		// Unlocks the next level only when the finished level equals the stored "Level". For
		// example, with Level 3 and levelConditions 3, Level becomes 4; replaying level 2 leaves
		// it at 3, and Level never goes above 8.
		int unlocked_level = PlayerPrefs.GetInt ("Level");
		if (unlocked_level == PlayerPrefs.GetInt ("levelConditions")) {
			if(unlocked_level<8){
				unlocked_level = unlocked_level +1;
				PlayerPrefs.SetInt ("Level", unlocked_level);
				print("level updated to " + PlayerPrefs.GetInt ("Level"));
			}
		}
	}

	public void GameOver(){
		GameManager.Instance.game_over = true;
		AudioListener.pause = true;
		HideControlles ();
		// The countdown in tk2dCheckPoint slides in a separate panel, game_over_screen.
		iTween.MoveTo (GameObject.Find ("game_over_screen_1"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear,
		               "oncomplete","unityAdd","oncompletetarget",gameObject));
	}

	void unityAdd(){
		HideControlles ();
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}

	void chartAdd(){
		HideControlles ();
		TsAdsManager.ShowChartboost ();
		Invoke ("stuck", 0.1f);
	}

	/// <summary>
	/// Stops game time and audio. replay_game, goto_menu and next_level each set timeScale back to
	/// 1 before loading a scene.
	/// </summary>
	void stuck(){
		print ("IN Stuck");
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	void next_level(){
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		print ("You was playing level" + levelNo);
		// Moves the stored level forward by one (for example, 4 becomes 5), then opens the level
		// selection scene.
		PlayerPrefs.SetInt ("levelConditions", levelNo + 1);


		Time.timeScale = 1;
		TsAdsManager.VisibleAdmob ();
		Application.LoadLevel ("levelselection");
	}
	
	void game_finished(){
		Time.timeScale = 1;
		Application.LoadLevel ("menu");
	}
}
