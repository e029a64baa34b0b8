/*
 * Loads a scene by name and builds its object tree through Engine.Load. Engine.Load drops the old
 * scene's objects and pending Invokes, runs the builder, then calls Awake and Start on every
 * active behaviour. Objects made inactive (vehicles, controls, tutorials) start only in the first
 * frame that finds them active. Name lookups return the first match in creation order, so the
 * order of the Obj calls decides which of two same-named objects is found. Flight and Story set
 * the mode script's fields while building, so the fields are set before that script's Awake and
 * Start run.
 */
using UnityEngine;

/// <summary>
/// Builds each scene's objects as the Unity scene holds them, under the names and with the
/// components the scripts look up or are handed. The tests load them too.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Set even for names with no scene here; the tests check it after a replay or a finished game.
	/// </summary>
	public static string current;

	/// <summary>
	/// level_task_screen is missing from this list because only Story makes it.
	/// </summary>
	static readonly string[] screens = { "pause_screen", "level_complete_screen", "game_complete_screen", "game_over_screen", "game_over_screen_1" };
	/// <summary>
	/// The tags of ring points 1 to 5 in order; point 6 is tagged "pointEnd".
	/// </summary>
	static readonly string[] shapes = { "Circle", "Square", "Pentagon", "Hexagon", "Octagon" };

	/// <summary>
	/// Any name without a scene here (such as "levelselection") loads as an empty scene.
	/// </summary>
	public static void Load (string scene) {
		current = scene;
		Engine.Load (() => {
			if (scene == "checkpointmode" || scene == "trainingmode") {
				Flight (scene == "checkpointmode");
			} else if (scene == "playscreen") {
				Story ();
			} else if (scene == "menu") {
				Menu ();
			}
		});
	}

	/// <summary>
	/// Each object joins the current scene's list as soon as it is made. Inactive ones are skipped
	/// by GameObject.Find, by Tap and by Engine's Awake and Start.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject o = new GameObject (name);
		o.tag = tag;
		o.SetActive (active);
		if (parent) {
			o.transform.parent = parent.transform;
		}
		return o;
	}

	/// <summary>
	/// The HUD, the result screens waiting off screen at local y 15, and the ground and water.
	/// </summary>
	static void Hud (params string[] pauseChildren) {
		// The text mesh sits on "Timer" under a parent named "timer". The training test checks
		// that the parent stays at local y 15.
		Obj ("Timer", Obj ("timer")).AddComponent<tk2dTextMesh> ();
		GameObject pause = Obj ("pause_button");
		foreach (string child in pauseChildren) {
			// Only VehicleSelect starts active; each tutorial starts switched off.
			Obj (child, pause, child == "VehicleSelect");
		}
		foreach (string screen in screens) {
			Obj (screen).transform.localPosition = new Vector3 (0, 15, 0);
		}
		// Water is a trigger and terrain is solid, which decides which message Program.Touch
		// sends.
		Obj ("TasharenWater", null, true, "water").AddComponent<BoxCollider> ().isTrigger = true;
		Obj ("Terrain", null, true, "terrain").AddComponent<BoxCollider> ();
	}

	/// <summary>
	/// A vehicle: tagged Player, solid, with the crash rules, off until the level turns it on.
	/// </summary>
	static GameObject Vehicle (string name, params string[] parts) {
		// Because the vehicle starts inactive, its scripts get Awake and Start only in the first
		// frame after the vehicle is switched on.
		GameObject vehicle = Obj (name, null, false, "Player");
		vehicle.AddComponent<BoxCollider> ();
		vehicle.AddComponent<WaterGameOver> ();
		foreach (string part in parts) {
			Obj (part, vehicle, false);
		}
		return vehicle;
	}

	static GameObject Heli () {
		GameObject heli = Vehicle ("heli", "FinishCam");
		// The models sit at heli/Bell/Model. In the tests, vehicle 1 shows ModelHeli1 and vehicle
		// 2 shows ModelHeli2.
		GameObject model = Obj ("Model", Obj ("Bell", heli));
		Obj ("ModelHeli1", model, false);
		Obj ("ModelHeli2", model, false);
		return heli;
	}

	static GameObject Plane () {
		// Made after the heli, so Named("FinishCam") finds the heli's FinishCam; the tests reach
		// the plane's through its transform.
		return Vehicle ("plane", "FighterJet", "SeaPlane", "AirBus", "FinishCam");
	}

	/// <summary>
	/// checkpointmode, or trainingmode without the rings, the arrow and the countdown.
	/// </summary>
	static void Flight (bool checkpoint) {
		Hud ("VehicleSelect", "Tutorial1", "HeliTutorial");
		// BndaOver listens for triggers only, so the person's collider is one.
		Obj ("Bnda", null, true, "Bnda").AddComponent<BoxCollider> ().isTrigger = true;
		Obj ("Fx", Obj ("FullData"));
		Obj ("Rain", Obj ("Barish"));
		GameObject camera = Obj ("tk2dCamera");
		Obj ("SelectVehicleText", camera);
		// Active, tagged Player and made before both vehicles, so Program.Player picks the pilot
		// while it stays active.
		GameObject pilot = Obj ("pilot", null, true, "Player");
		pilot.AddComponent<BoxCollider> ();
		GameObject heli = Heli (), plane = Plane ();
		heli.AddComponent<BndaOver> ();
		plane.AddComponent<BndaOver> ();
		// Its FighterJet and AirBus are made after the plane's, so Named finds the plane's copies
		// first.
		GameObject startingJet = Obj ("startingJet");
		Obj ("FighterJet", startingJet, false);
		Obj ("AirBus", startingJet, false);
		GameObject planeCam = Obj ("planeCam", null, false);
		Obj ("AutoCam", planeCam).AddComponent<UnityStandardAssets.Cameras.AutoCam> ();

		GameObject game = Obj ("game");
		// The cast gives both branches one type. dynamic then binds each field assignment at run
		// time to the script that was added, so the same lines serve both modes.
		dynamic script = checkpoint ? (MonoBehaviour)game.AddComponent<playCheckPoint> () : game.AddComponent<playTraining> ();
		script.joyStick = Obj ("joyStick", null, false);
		script.pilot = pilot;
		script.pilotCam = Obj ("pilotCam");
		script.startingJet = startingJet;
		script.heli = heli;
		script.heliCam = Obj ("heliCam", null, false);
		script.plane = plane;
		script.planeCam = planeCam;
		script.planeControlles = Obj ("planeControlles", null, false);
		script.heliControlles = Obj ("heliControlles", null, false);
		// Training stops here.
		if (!checkpoint) {
			return;
		}
		camera.AddComponent<tk2dCheckPoint> ();
		GameObject texts = Obj ("Texts", camera);
		// Text1 to Text5, each starting inactive with a ShowText.
		for (int i = 1; i <= 5; i++) {
			Obj ("Text" + i, texts, false).AddComponent<ShowText> ();
		}
		Obj ("CoinSound").AddComponent<AudioSource> ();
		Obj ("Hooter").AddComponent<AudioSource> ();
		Obj ("arrow").AddComponent<PointToDestination> ();
		script.parkingPoint = Obj ("parkingPoint");
		// Each level: a ring of every shape, then the end point; only "point (1)" starts active.
		for (int level = 0; level < 8; level++) {
			GameObject hurdles = Obj ("L" + (level + 1));
			for (int n = 1; n <= shapes.Length + 1; n++) {
				GameObject point = Obj ("point (" + n + ")", hurdles, n == 1, n <= shapes.Length ? shapes [n - 1] : "pointEnd");
				// Local x grows by 100 per point: point (1) sits at (100, 0, 100) and point (6) at
				// (600, 0, 100). The L groups sit at the origin, so these are world positions too.
				point.transform.localPosition = new Vector3 (100 * n, 0, 100);
				point.AddComponent<BoxCollider> ().isTrigger = true;
				point.AddComponent<rings_collect> ();
			}
			script.levels_hurdles [level] = hurdles;
		}
	}

	static void Story () {
		// No VehicleSelect here; the level 1 test expects the seaplane to show without any vehicle
		// command.
		Hud ("Tutorial1", "HeliTutorial");
		Obj ("tk2dCamera").AddComponent<tk2dcam> ();
		Obj ("level_task_screen").transform.localPosition = new Vector3 (0, 15, 0);
		// Each row is a parent name and a child name, and each child starts inactive. "All"
		// appears twice, so Named("All") finds the one under Adventurers.
		string[,] scenery = { { "DrowningLady", "Drowning" }, { "Adventurers", "All" }, { "Soldiers", "SoldiersPick" }, { "ShipDrowning", "All" }, { "PassengersAnim", "PickPassengers5" } };
		for (int i = 0; i < scenery.GetLength (0); i++) {
			Obj (scenery [i, 1], Obj (scenery [i, 0]), false);
		}
		GameObject buttons = Obj ("ControllerButtons");
		foreach (string button in new[] { "Gas", "Brake", "Right", "Left" }) {
			// Passing RectTransform makes the object's transform a RectTransform; these buttons
			// start active.
			new GameObject (button, typeof (RectTransform)).transform.parent = buttons.transform;
		}
		GameObject jeep = Vehicle ("jeep");
		// The only vehicle active from the start. The level 6 test expects it to stop being
		// kinematic once the level starts.
		jeep.SetActive (true);
		jeep.AddComponent<Rigidbody> ().isKinematic = true;

		play script = Obj ("game").AddComponent<play> ();
		script.jeep = jeep;
		script.heli = Heli ();
		script.plane = Plane ();
		foreach (GameObject vehicle in new[] { jeep, script.heli, script.plane }) {
			// Each vehicle checks its distance to parkingPoint in every frame that it is active.
			vehicle.AddComponent<FindDistance> ();
		}
		script.rccCam = Obj ("rccCam", null, false);
		script.rccCam.AddComponent<RCC_Camera> ().playerCar = jeep.GetComponent<Rigidbody> ();
		script.heliCam = Obj ("heliCam", null, false);
		script.planeCam = Obj ("planeCam", null, false);
		script.heliControlles = Obj ("heliControlles", null, false);
		script.planeControlles = Obj ("planeControlles", null, false);
		Obj ("Throttle", script.planeControlles).AddComponent<UnityEngine.UI.Scrollbar> ();
		// The map starts without a target, so Program.Player returns null here until something
		// sets one.
		script.map = Obj ("map");
		script.map.AddComponent<KGFMapSystem> ();
		script.playerIcon = Obj ("playerIcon");
		script.parkingPoint = Obj ("parkingPoint");
		Obj ("Stop3D", script.parkingPoint).AddComponent<BoxCollider> ().enabled = false;
		// Story1 to Story8, inactive, indexed by level minus 1.
		script.storyText = new GameObject[8];
		for (int level = 0; level < 8; level++) {
			// Story level groups stay empty.
			script.levels_hurdles [level] = Obj ("L" + (level + 1));
			script.storyText [level] = Obj ("Story" + (level + 1), null, false);
		}
	}

	static void Menu () {
		GameObject background = Obj ("background");
		// A fresh Material, so every texture offset reads 0 until it is set.
		background.AddComponent<Renderer> ().sharedMaterial = new Material ();
		// At 0.1 a second, the menu test expects an offset x of 0.1 after one second.
		background.AddComponent<bgScrollling> ().speed = 0.1f;
		foreach (string effect in new[] { "collision", "partical1" }) {
			GameObject o = Obj (effect);
			o.AddComponent<ParticleSystem> ();
			o.AddComponent<Renderer> ();
		}
		GameObject text = Obj ("text");
		text.AddComponent<tk2dTextMesh> ();
		text.AddComponent<BlinkIt> ();
		Obj ("finish").AddComponent<FinishMove> ();
		Obj ("up").AddComponent<MoveUp> ();
		Obj ("down").AddComponent<MoveDown> ();
	}
}
