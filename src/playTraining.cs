/*
 * Runs the training scene with the same flow as playCheckPoint: an on-foot to vehicle swap, pause,
 * end screens, then an ad and frozen time. Training has no hurdle set, parking point or countdown.
 * Start moves the timer away, and HideControlles and ShowControlles move only the pause button.
 * SelectVehicle does not set levelStarted, and tutorials use their own GameManager flags,
 * planeOnceTraining and heliOnceTraining. LevelComplete still reads and writes the PlayerPrefs
 * keys "Level" and "levelConditions".
 */
using UnityEngine;

public class playTraining : MonoBehaviour {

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
	public bool levelStarted = false;
	public bool joystickOn;
	public bool heliOn;
	public bool planeOn;
	public Vector3 side = new Vector3(0, 400, 0);
	public int int_count;
	/// <summary>
	/// Holds the instance that last ran Awake.
	/// </summary>
	public static playTraining playTrainingScript;

	void Awake () {
		playTrainingScript = this;
	}

	// Use this for initialization
	void Start () {
		TsAdsManager.InitializeAdmobInterstitial ();
		TsAdsManager.HideAdmob ();
		Time.timeScale = 1f;
		GameManager.Instance.rings_collected = 0;
		GameManager.Instance.fly = false;
		int_count = 0;
		GameManager.Instance.game_over = false;
		GameManager.Instance.level_completed = false;
		GameManager.Instance.pause = false;

		// On-foot start: the joystick flag is set before ShowControlles chooses which controls to
		// show.
		joystickOn = true;
		heliOn = false;
		planeOn = false;
		ShowControlles ();
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		print ("You are playing level No" + levelNo);
		// Moves the timer to local y 15 over 0.01 s. Nothing in this script moves it back, because
		// HideControlles and ShowControlles here touch only the pause button.
		iTween.MoveTo (GameObject.Find ("timer"), iTween.Hash ("y", 15, "time", .01f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear));
		start_level ();

	}

	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	/// <summary>
	/// Uses the same vehicle mapping as playCheckPoint: 1 and 2 are helicopter models, 3 is
	/// FighterJet, 4 is SeaPlane at a fixed local position, and 5 is AirBus. levelStarted is never
	/// set here.
	/// </summary>
	void SelectVehicle(){
		PlayerPrefs.SetInt ("VehicleNo", GameManager.Instance.vehicleNo);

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
			planeCam.transform.GetChild(0).gameObject.GetComponent<UnityStandardAssets.Cameras.AutoCam>().SetTarget(plane.transform);
			Invoke("ShowPlaneTutorial",0.5f);

		}else if(PlayerPrefs.GetInt ("VehicleNo") == 4){
			// Turning isTrigger off makes this box collider solid for the sea plane.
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
	}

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
		// Uses a training-only flag, so the plane tutorial can still appear once here even after
		// it showed in checkpoint mode.
		if( GameManager.Instance.planeOnceTraining == false){
			GameManager.Instance.planeOnceTraining = true;
			GameObject.Find("pause_button").transform.Find("Tutorial1").gameObject.SetActive(true);
		}
	}
	void ShowHeliTutorial(){
		if (GameManager.Instance.heliOnceTraining == false) {
			GameManager.Instance.heliOnceTraining = true;
			GameObject.Find("pause_button").transform.Find("HeliTutorial").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Restores the pause flag, time scale and audio first, then slides pause_screen back to local
	/// y 15 and shows the controls again when the tween completes.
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
		// Reloads trainingmode without touching levelConditions.
		Application.LoadLevel ("trainingmode");
	}

	/// <summary>
	/// Only unpauses audio; training sets no countdown.
	/// </summary>
	void start_level(){
		AudioListener.pause = false;
	}

	/// <summary>
	/// Hides the first active control set, in the order joystick, helicopter, plane, and moves only
	/// the pause button to local y 15.
	/// </summary>
	public void HideControlles(){
		if(joystickOn){
			joyStick.SetActive(false);
		}else if(heliOn){
			heliControlles.SetActive(false);
		}else if(planeOn){
			planeControlles.SetActive(false);
		}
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
		iTween.MoveTo (GameObject.Find ("pause_button"), iTween.Hash ("y", 1.9f, "time", .1f, "islocal", true, "delay", 0.0f, "easetype", iTween.EaseType.linear));
	}

	/// <summary>
	/// Sets level_completed immediately, then shows the completion screen 2.5 s later through
	/// Invoke.
	/// </summary>
	public void CallLevelComplete(){
		GameManager.Instance.level_completed = true;
		Invoke ("LevelComplete", 2.5f);
	}

	public void LevelComplete(){
		GameManager.Instance.level_completed = true;
		HideControlles ();
		AudioListener.pause = true;
		// levelConditions is read from PlayerPrefs as left by the last scene that set it, so a
		// stored 8 selects game_complete_screen here too.
		if (PlayerPrefs.GetInt ("levelConditions") == 8) { // On game finished
			iTween.MoveTo (GameObject.Find ("game_complete_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));
		} else {
			iTween.MoveTo (GameObject.Find ("level_complete_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));
		}
		// Same unlock rule as checkpoint mode: Level rises by one only when it equals
		// levelConditions and is below 8.
		int unlocked_level = PlayerPrefs.GetInt ("Level");
		if (unlocked_level == PlayerPrefs.GetInt ("levelConditions")) {
			if(unlocked_level<8){
			    unlocked_level = unlocked_level +1;
			    PlayerPrefs.SetInt ("Level", unlocked_level);
			    print ("level updated to " + PlayerPrefs.GetInt ("Level"));
			}
		}
	}

	public void GameOver(){
		GameManager.Instance.game_over = true;
		AudioListener.pause = true;
		HideControlles ();
		// When the slide-in ends, unityAdd shows the ad and then freezes time through stuck.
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
	/// Freezes time and audio. replay_game, goto_menu and next_level set timeScale back to 1 before
	/// loading a scene.
	/// </summary>
	void stuck(){
		print ("IN Stuck");
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	void next_level(){
		int levelNo = PlayerPrefs.GetInt ("levelConditions");
		print ("You was playing level" + levelNo);
		// Increments the shared level number (for example, 2 becomes 3) before opening level
		// selection.
		PlayerPrefs.SetInt ("levelConditions", levelNo + 1);
		Time.timeScale = 1;
		TsAdsManager.VisibleAdmob ();
		Application.LoadLevel ("levelselection");
	}
	
	void game_finished(){
		Application.LoadLevel ("menu");
	}
}
