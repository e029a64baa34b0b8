/*
 * Runs one play session of an eight-level game. Start reads the chosen level from the PlayerPrefs
 * key "levelConditions2" and resets the shared GameManager flags. It then enables that level's
 * hurdle group and story text, places one vehicle with its camera, and points the minimap at it.
 * start_level hides the level task screen, sets a per-level count on tk2dcam and reveals the
 * controls that match whichever of rccOn, heliOn or planeOn is set. LevelComplete and GameOver
 * hide the controls and slide in a result screen; that screen's iTween oncomplete callback shows
 * an ad and then freezes time through stuck, and each scene-loading method sets timeScale back to
 * 1 first.
 */
using UnityEngine;
using DG.Tweening;

public class play : MonoBehaviour {

	public GameObject rccCam, rccCam2, parkingPoint, jeep, tank,heli,heliCam , heliControlles,plane,planeCam,planeControlles,saving,map,playerIcon;
	/// <summary>
	/// One hurdle group per level, indexed by level number minus one; Start loops over exactly
	/// eight entries, so all eight slots must be assigned.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[8];

	public Vector3 side = new Vector3 (0, 400, 0);
	public GameObject mainPlayer;
	public bool levelStarted = false;
	/// <summary>
	/// Static handle set in Awake to the most recently awakened instance; resume_game and
	/// start_level read rccOn through it.
	/// </summary>
	public static play playScript;
	/// <summary>
	/// Start clears all three and then sets at most one. ShowControlles tests them in the order
	/// rcc, plane, heli to pick the control set to reveal.
	/// </summary>
	public bool rccOn = false, heliOn = false,planeOn = false;

	public GameObject[] storyText;
	public int int_count;
	void Awake ()
	{
		playScript = this;
	}

	// Use this for initialization
	void Start () {

		TsAdsManager.InitializeAdmobInterstitial();
		TsAdsManager.HideAdmob ();

		// timeScale is global and survives scene loads, and stuck sets it to 0, so it is restored
		// before gameplay begins.
		Time.timeScale = 1f;
		GameManager.Instance.rings_collected = 0;
		GameManager.Instance.fly = false;
		int_count = 0;
		GameManager.Instance.game_over=false;
		GameManager.Instance.level_completed= false;
		GameManager.Instance.pause = false;
		rccOn = false;
		heliOn = false;
		planeOn = false;


		// Every group is disabled first so that only the current level's group is active after the
		// enable below.
		for (int i = 0; i < 8; i++) {
			levels_hurdles [i].SetActive (false);
		}

		// Expected to be 1 to 8; the value minus one indexes both storyText and levels_hurdles.
		int current_level = PlayerPrefs.GetInt ("levelConditions2");
		print ("You are playing level No" + current_level);
		storyText [current_level - 1].SetActive (true);
		// Controls stay hidden while the level task screen is shown; start_level reveals them
		// later.
		HideControlles ();
		iTween.MoveTo (GameObject.Find ("level_task_screen"), iTween.Hash ("y", 0f, "time", 1f, "islocal", true, "delay", 0f, "easetype", iTween.EaseType.linear));

		levels_hurdles [current_level - 1].SetActive (true);
	
		// Each branch picks a vehicle and puts it at a fixed spawn with identity rotation. It then
		// enables a model variant and the matching camera, sets its On flag, moves parkingPoint
		// and passes the vehicle to AssignPlayer. Levels 1, 4, 5 and 7 share the SeaPlane spawn,
		// and 4, 5 and 7 also share the parkingPoint position.
		if (current_level == 1) {
			GameObject.Find("TasharenWater").GetComponent<BoxCollider>().isTrigger = false;
			GameObject.Find("DrowningLady").transform.Find("Drowning").gameObject.SetActive(true);
			
			plane.transform.position = new Vector3 (31.7f, 25f, 174.5f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("SeaPlane").gameObject.SetActive(true);
			planeCam.SetActive (true);
			planeOn = true;


			parkingPoint.transform.localPosition = new Vector3 (1980f, 36, 1790.3f);
			parkingPoint.transform.rotation = Quaternion.identity;

			plane.GetComponent<FindDistance>().naiKrna = false;
			AssignPlayer (plane);
		}
		else if (current_level == 2) {
			GameObject.Find("Adventurers").transform.Find("All").gameObject.SetActive(true);

			heli.transform.position = new Vector3 (0.4f, 71.8f, 5.3f);
			heli.transform.rotation = Quaternion.identity;
			heli.SetActive (true);
			heli.transform.Find("Bell").transform.Find("Model").transform.Find("ModelHeli1").gameObject.SetActive (true);
			heliCam.SetActive (true);
			heliOn = true;
			parkingPoint.transform.localPosition = new Vector3 (-9.25f, 36, 2336);
			parkingPoint.transform.rotation = Quaternion.identity;
			// Only the helicopter levels, 2 and 8, enable the Stop3D collider on the parking
			// point.
			parkingPoint.transform.Find("Stop3D").GetComponent<BoxCollider>().enabled = true;
			
			AssignPlayer (heli);
		}
		else if(current_level == 3)
		{
			GameObject.Find("Soldiers").transform.Find("SoldiersPick").gameObject.SetActive(true);

			plane.transform.position = new Vector3 (0.4f, 71.8f, 5.3f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("AirBus").gameObject.SetActive(true);
			planeCam.SetActive (true);
			planeOn = true;
			
			
			parkingPoint.transform.localPosition = new Vector3 (-989f, 55.2f, 5389);
			parkingPoint.transform.rotation = Quaternion.identity;
			plane.GetComponent<FindDistance>().naiKrna = false;
			AssignPlayer (plane);
		}
		else if (current_level == 4) {
			GameObject.Find("TasharenWater").GetComponent<BoxCollider>().isTrigger = false;

			plane.transform.position = new Vector3 (31.7f, 25f, 174.5f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("SeaPlane").gameObject.SetActive(true);
			planeCam.SetActive (true);
			planeOn = true;
			
			parkingPoint.transform.localPosition = new Vector3 (-850.4f, 36, 4960.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
			plane.GetComponent<FindDistance>().naiKrna = false;
			AssignPlayer (plane);
		}
		else if (current_level == 5) {
			GameObject.Find("TasharenWater").GetComponent<BoxCollider>().isTrigger = false;

			plane.transform.position = new Vector3 (31.7f, 25f, 174.5f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("SeaPlane").gameObject.SetActive(true);
			planeCam.SetActive (true);
			planeOn = true;
			
			parkingPoint.transform.localPosition = new Vector3 (-850.4f, 36, 4960.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
			plane.GetComponent<FindDistance>().naiKrna = false;
			AssignPlayer (plane);

		}
		else if (current_level == 6) {
			
						// Level 6 uses the car camera and rccOn. The plane is still placed and its
						// AirBus model enabled, with naiKrna set to true, but the minimap follows
						// jeep.
						plane.transform.position = new Vector3 (30.7f, 71.1f, 64.7f);
						plane.transform.rotation = Quaternion.identity;
						plane.GetComponent<FindDistance> ().naiKrna = true;
						plane.SetActive (true);
						plane.transform.Find("AirBus").gameObject.SetActive(true);
						rccCam.SetActive (true);
			rccOn = true;
						
						
						parkingPoint.transform.localPosition = new Vector3 (32.3f, 84.7f, 46.28f);
						parkingPoint.transform.rotation = Quaternion.identity;
						AssignPlayer (jeep);
		}
		else if (current_level == 7) {
			GameObject.Find("TasharenWater").GetComponent<BoxCollider>().isTrigger = false;

			plane.transform.position = new Vector3 (31.7f, 25f, 174.5f);
			plane.transform.rotation = Quaternion.identity;
			plane.SetActive (true);
			plane.transform.Find("SeaPlane").gameObject.SetActive(true);
			planeCam.SetActive (true);
			planeOn = true;
			
			parkingPoint.transform.localPosition = new Vector3 (-850.4f, 36, 4960.6f);
			parkingPoint.transform.rotation = Quaternion.identity;
			plane.GetComponent<FindDistance>().naiKrna = false;
			AssignPlayer (plane);
		}
		else if (current_level == 8) {
			GameObject.Find("ShipDrowning").transform.Find("All").gameObject.SetActive(true);

			heli.transform.position = new Vector3 (0.4f, 71.8f, 5.3f);
			heli.transform.rotation = Quaternion.identity;
			heli.SetActive (true);
			heli.transform.Find("Bell").transform.Find("Model").transform.Find("ModelHeli2").gameObject.SetActive (true);

			heliCam.SetActive (true);
			heliOn = true;
			parkingPoint.transform.localPosition = new Vector3 (2108.6f, 36, 1892.1f);
			parkingPoint.transform.rotation = Quaternion.identity;
			parkingPoint.transform.Find("Stop3D").GetComponent<BoxCollider>().enabled = true;
			
			AssignPlayer (heli);
		}
	}
		
	public void AssignPlayer (GameObject player)
	{
		// The icon is reparented to the vehicle and its local pose is zeroed, so it moves with the
		// vehicle; the KGFMapSystem minimap is then retargeted to the same object.
		playerIcon.transform.parent = player.transform;
		playerIcon.transform.localPosition = Vector3.zero;
		playerIcon.transform.localRotation = Quaternion.identity;
		map.GetComponent<KGFMapSystem>().SetTarget(player);
	}
	// Update is called once per frame
	void Update () {
		// Landscape orientation is forced again every frame rather than only once.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}

	void ShowPlaneTutorial()
	{
		// The flag lives on GameManager, so each tutorial appears only the first time it is set
		// within that GameManager's lifetime.
		if (GameManager.Instance.planeOncePlay == false) 
		{
			GameManager.Instance.planeOncePlay = true;
			GameObject.Find ("pause_button").transform.Find ("Tutorial1").gameObject.SetActive (true);
		} 
	}
	void ShowHeliTutorial()
	{
		if (GameManager.Instance.heliOncePlay == false) 
		{
			GameManager.Instance.heliOncePlay = true;
			GameObject.Find ("pause_button").transform.Find ("HeliTutorial").gameObject.SetActive (true);
		} 
	}



	void resume_game()
	{
		GameManager.Instance.pause = false;
		Time.timeScale = 1;
		AudioListener.pause = false;

		// For the car, the physics body of RCC_Camera's playerCar is made non-kinematic again. The
		// controls come back through ShowControlles once the pause screen finishes sliding up to y
		// 15.
		if (playScript.rccOn == true) 
		{
			mainPlayer = rccCam.GetComponent<RCC_Camera> ().playerCar.gameObject;
			mainPlayer.GetComponent<Rigidbody>().isKinematic = false;
		}

		iTween.MoveTo(GameObject.Find("pause_screen"), iTween.Hash("y", 15f, "time", .5f, "delay", 0.0f, "islocal",true,"easetype", iTween.EaseType.linear,"oncomplete","ShowControlles","oncompletetarget",this.gameObject));

	}

	void goto_menu()
	{
		//show admob ad
		TsAdsManager.ShowAdmobInterstitial();
		TsAdsManager.VisibleAdmob();
		// stuck may have left timeScale at 0, so it is restored before the menu loads.
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}

	void replay_game()
	{
		Time.timeScale = 1;
		int current_level = PlayerPrefs.GetInt("levelConditions2");
		// The same level number is written back, so reloading playscreen replays the current
		// level.
		PlayerPrefs.SetInt("levelConditions2",current_level);
		Application.LoadLevel("playscreen");
	}

	void start_level()
	{
		AudioListener.pause = false;
		int current_level = PlayerPrefs.GetInt("levelConditions2");
		iTween.MoveTo(GameObject.Find("level_task_screen"), iTween.Hash("y", 15f, "time", .1f, "islocal",true, "delay", 0.0f, "easetype", iTween.EaseType.linear));

		// Each level sets its own count on the tk2dcam component, for example 130 for level 1 and
		// 200 for level 3. Levels 1 and 2 also queue their one-time tutorial after 0.5 s.
		if (current_level == 1) {
						Invoke ("ShowPlaneTutorial", 0.5f);
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 130;
				} else if (current_level == 2) {
						Invoke ("ShowHeliTutorial", 0.5f);
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 140;
				} else if (current_level == 3) {
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 200;
				} else if (current_level == 4) {
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 170;
				} else if (current_level == 5) {
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 140;
				} else if (current_level == 6) {
			// The jeep's body is released from kinematic only when level 6 actually starts.
			jeep.GetComponent<Rigidbody>().isKinematic = false;
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 180;
				} else if (current_level == 7) {
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 180;
				} else if (current_level == 8) {
						GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().count = 180;
				}

		// Level 5 shows the PickPassengers5 animation, and FalseAnim hides it 4 s later, then
		// shows the controls and sets levelStarted. Every other level shows its controls after 0.1
		// s, and levelStarted is set at once.
		if (current_level != 5) 
		{
			levelStarted = true;
			Invoke("ShowControlles",.1f);
		}
		else
		{
			GameObject.Find ("PassengersAnim").transform.Find("PickPassengers5").gameObject.SetActive(true);
			Invoke("FalseAnim",4f);
		}

		if (playScript.rccOn == true) 
		{
			mainPlayer = rccCam.GetComponent<RCC_Camera> ().playerCar.gameObject;
			mainPlayer.GetComponent<Rigidbody>().isKinematic = false;
		}

	}

	void FalseAnim()
	{
		GameObject.Find ("PassengersAnim").transform.Find ("PickPassengers5").gameObject.SetActive (false);
		ShowControlles ();
		levelStarted = true;
	}

	/// <summary>
	/// Car buttons are hidden by scaling them to zero, while the plane and heli panels are
	/// deactivated. The throttle scrollbar is reset to 0, and the timer and pause button slide off
	/// to y 15.
	/// </summary>
	public void HideControlles()
	{
		map.SetActive (false);
		GameObject.Find ("ControllerButtons").transform.Find ("Gas").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("ControllerButtons").transform.Find ("Brake").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<RectTransform> ().localScale = Vector3.zero;
		planeControlles.transform.Find ("Throttle").gameObject.GetComponent<UnityEngine.UI.Scrollbar> ().value = 0;
		planeControlles.SetActive (false);
		heliControlles.SetActive (false);
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 15f, "time",.01f, "delay", 0.0f,"islocal",true,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 15f, "time",.01f, "delay", 0.0f,"islocal",true,"easetype", iTween.EaseType.linear));
	}

	public void ShowControlles()
	{
		map.SetActive (true);
		// Only one control set is shown; rccOn wins if more than one flag is true.
		if (rccOn == true) 
		{
			GameObject.Find ("ControllerButtons").transform.Find ("Gas").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("ControllerButtons").transform.Find ("Brake").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("ControllerButtons").transform.Find ("Right").GetComponent<RectTransform> ().localScale = Vector3.one;
			GameObject.Find ("ControllerButtons").transform.Find ("Left").GetComponent<RectTransform> ().localScale = Vector3.one;
		}
		else if(planeOn == true)
		{
			planeControlles.SetActive(true);
		}
		else if (heliOn == true) 
		{
			heliControlles.SetActive(true);
		}
		iTween.MoveTo(GameObject.Find("timer"), iTween.Hash("y", 1.9f, "time",.1f, "islocal",true, "delay", 0.0f,"easetype", iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("pause_button"), iTween.Hash("y", 1.9f, "time",.1f, "islocal",true, "delay", 0.0f,"easetype", iTween.EaseType.linear));
	}

	public void LevelComplete()
	{
		GameManager.Instance.level_completed=true;
		HideControlles ();
		AudioListener.pause = true;
		
		//if its the last level then show the final screen
		if(PlayerPrefs.GetInt("levelConditions2") == 8)
		{
			// In both branches, chartAdd runs when the slide finishes, which shows an ad and then
			// freezes time.
			iTween.MoveTo(GameObject.Find("game_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.5f,"islocal",true,"easetype", iTween.EaseType.linear,"oncomplete","chartAdd","oncompletetarget",this.gameObject));
		}
		else
		{
			iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.5f,"islocal",true,"easetype", iTween.EaseType.linear,"oncomplete","chartAdd","oncompletetarget",this.gameObject));
		}
		
		//storing next value of level after completing the current level
		int unlocked_level = PlayerPrefs.GetInt("Level2");
		
		// A level is unlocked only when the player finishes the highest unlocked one, capped at 8.
		// For example, with Level2 = 3, finishing level 3 stores 4, while finishing level 2 leaves
		// 3.
		if(unlocked_level == PlayerPrefs.GetInt("levelConditions2") && unlocked_level < 8)
		{
			unlocked_level++;
			PlayerPrefs.SetInt("Level2",unlocked_level);
			print ("level updated to "+ PlayerPrefs.GetInt("Level2"));
		}

	}

	public void GameOver()
	{
		GameManager.Instance.game_over=true;
		AudioListener.pause = true;
		HideControlles();
		// The unityAdd callback fires once the screen has slid in after the 0.2 s delay.
		iTween.MoveTo(GameObject.Find("game_over_screen_1"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.2f,"islocal",true,"easetype", iTween.EaseType.linear,"oncomplete","unityAdd","oncompletetarget",this.gameObject));

	}
	void unityAdd()
	{
		// The controls are hidden a second time before the ad, and the freeze follows 0.1 s later.
		HideControlles();
		TsAdsManager.ShowUnityAd();
		Invoke("stuck",.1f);
	}

	void chartAdd()
	{
		HideControlles ();
		TsAdsManager.ShowChartboost ();
		Invoke("stuck",.1f);
	}

	void stuck()
	{
		print ("IN Stuck");
		// Invoke counts in scaled time, so it still fires while timeScale is 1. From here on,
		// scaled-time Invokes and tweens stop until a scene-loading or resume method sets
		// timeScale back to 1.
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	void next_level()
	{
		int current_level = PlayerPrefs.GetInt("levelConditions2");
		print ("You was playing level" + current_level);
		// The next level number is stored before levelselection loads. Finishing level 8 routes to
		// game_complete_screen instead of this path.
		PlayerPrefs.SetInt("levelConditions2",current_level + 1);
		Time.timeScale = 1;
		//show admob ad
		TsAdsManager.VisibleAdmob();
		Application.LoadLevel("levelselection");
	}

	void game_finished()
	{
		//game has been completed so there is no further levels
		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}

}
