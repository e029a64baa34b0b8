/*
 * Reads text commands from standard input, echoes each one, and maps the first word to a game
 * action. The actions are setting a pref, asking for a scene, running frames, sending a button
 * message to active objects, choosing a vehicle, making the player touch an object, moving the
 * player, or printing the game's state. Application.LoadLevel only records the scene name, and Run
 * loads that scene once the command has finished. So a scene a script asks for during a "wait"
 * replaces the old one only after all of that wait's frames have run. Only "wait" advances time;
 * tap, touch and move act between frames.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game: reads commands, one a line, and turns them into what the
/// player, the menu screens and the physics would do, running the engine stand-in's frames.
/// </summary>
public static class Program {

	/// <summary>
	/// Show reads these with GetInt, so a key that was never set prints as 0.
	/// </summary>
	static readonly string[] prefs = { "Mode", "levelConditions", "levelConditions2", "Level", "Level2", "VehicleNo" };
	/// <summary>
	/// A screen counts as in view only when its local y is exactly 0, so a screen partway through
	/// its slide is not listed.
	/// </summary>
	static readonly string[] views = { "level_task_screen", "pause_screen", "level_complete_screen", "game_complete_screen", "game_over_screen", "game_over_screen_1" };
	/// <summary>
	/// Listed when active themselves, whatever their parents.
	/// </summary>
	static readonly string[] controls = { "joyStick", "heliControlles", "planeControlles", "map" };

	static void Main () {
		string line;
		// Ends when ReadLine returns null at end of input.
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Run (line);
		}
	}

	public static void Run (string line) {
		// Splits on spaces only and drops empty words, so "wait   2" still gives two words.
		string[] words = line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		// Keeps inner spaces, so "touch point (1)" names the object "point (1)" as a whole.
		string rest = line.Trim ().Substring (words [0].Length).Trim ();
		try {
			switch (words [0]) {
			case "pref": PlayerPrefs.SetInt (words [1], int.Parse (words [2])); break;
			case "load": Application.LoadLevel (rest); break;
			// Frames are 1/50 s long, so "wait 10.5" runs 525 frames.
			case "wait": Engine.Step (Number (words [1])); break;
			case "tap": Tap (rest); break;
			case "vehicle":
				// Stored before SelectVehicle goes out so that the receivers read the new number.
				GameManager.Instance.vehicleNo = int.Parse (words [1]);
				Tap ("SelectVehicle");
				break;
			case "touch": Touch (rest); break;
			case "move": Player ().transform.position = new Vector3 (Number (words [1]), Number (words [2]), Number (words [3])); break;
			case "show": Show (); break;
			default: Console.WriteLine ("unknown command: " + words [0]); break;
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is NullReferenceException) {
			Console.WriteLine ("cannot do: " + line);
		}
		// This runs even after a failed command. The request is cleared before loading, so a
		// request raised while the new scene starts stays pending for the next command.
		if (Engine.requested != null) {
			string scene = Engine.requested;
			Engine.requested = null;
			Scenes.Load (scene);
			Console.WriteLine ("scene " + scene);
		}
	}

	static float Number (string word) {
		// Invariant culture, so "0.5" parses whatever the machine's locale is.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	static GameObject Named (string name) {
		// Unlike GameObject.Find, this also finds inactive objects, and the first one in creation
		// order wins.
		return Engine.objects.Find (o => o.name == name);
	}

	/// <summary>
	/// A button or an animation event: the method is sent to every active object.
	/// </summary>
	static void Tap (string method) {
		// FindAll builds the list before any message goes out. An object that a receiver switches
		// on misses this tap, and one it switches off still gets it.
		foreach (GameObject o in Engine.objects.FindAll (o => o.activeInHierarchy)) {
			o.SendMessage (method);
		}
	}

	/// <summary>
	/// In story mode the map's target, elsewhere the active object tagged Player.
	/// </summary>
	static GameObject Player () {
		GameObject map = Named ("map");
		// A map object, even an inactive one, decides the player: its target, which may be null.
		// Without a map, the first active Player in creation order is used, so in flight scenes
		// that is the pilot while it is active.
		return map ? map.GetComponent<KGFMapSystem> ().target : Engine.objects.Find (o => o.tag == "Player" && o.activeInHierarchy);
	}

	/// <summary>
	/// Both get OnTriggerEnter with the other's collider when either collider is a trigger, else
	/// OnCollisionEnter.
	/// </summary>
	static void Touch (string name) {
		// The other object must be active and have a collider. The player's collider is not
		// checked here.
		GameObject player = Player (), other = GameObject.Find (name);
		if (!player || !other || !other.GetComponent<Collider> ()) {
			Console.WriteLine ("nothing to touch by that name: " + name);
			return;
		}
		Collider a = player.GetComponent<Collider> (), b = other.GetComponent<Collider> ();
		// Water and ring points are triggers, so they arrive as OnTriggerEnter. Solid terrain
		// meeting a solid vehicle arrives as OnCollisionEnter.
		if (a.isTrigger || b.isTrigger) {
			player.SendMessage ("OnTriggerEnter", b);
			other.SendMessage ("OnTriggerEnter", a);
		} else {
			player.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
			other.SendMessage ("OnCollisionEnter", new Collision { gameObject = player });
		}
	}

	static void Show () {
		GameManager game = GameManager.Instance;
		Console.WriteLine ("scene " + Scenes.current);
		Console.WriteLine (string.Join (" ", Array.ConvertAll (prefs, p => p + "=" + PlayerPrefs.GetInt (p))));
		Console.WriteLine ("game_over=" + game.game_over + " level_completed=" + game.level_completed + " pause=" + game.pause + " rings_collected=" + game.rings_collected);
		Console.WriteLine ("timeScale=" + Time.timeScale + " audio paused=" + AudioListener.pause);
		GameObject timer = Named ("Timer"), camera = Named ("tk2dCamera");
		if (timer) {
			tk2dCheckPoint checkPoint = camera.GetComponent<tk2dCheckPoint> ();
			tk2dcam story = camera.GetComponent<tk2dcam> ();
			// The checkpoint countdown is tried first, then the story one. Training has neither
			// and prints "none".
			Console.WriteLine ("Timer " + timer.GetComponent<tk2dTextMesh> ().text + " countdown " + (checkPoint ? checkPoint.count.ToString ("0.0") : story ? story.count.ToString ("0.0") : "none"));
		}
		GameObject player = Player ();
		if (player) {
			Vector3 at = player.transform.position;
			Console.WriteLine (string.Format (CultureInfo.InvariantCulture, "player {0} at ({1:0.0}, {2:0.0}, {3:0.0})", player.name, at.x, at.y, at.z));
		}
		Console.WriteLine ("in view: " + string.Join (" ", Array.FindAll (views, v => Named (v) && Named (v).transform.localPosition.y == 0)));
		string active = string.Join (" ", Array.FindAll (controls, c => Named (c) && Named (c).activeSelf));
		GameObject gas = Named ("Gas");
		// Gas exists only in story scenes; a positive scale x counts as the buttons showing.
		Console.WriteLine ("controls: " + active + (gas && gas.transform.localScale.x > 0 ? " driving buttons" : ""));
		GameObject map = Named ("map");
		if (map) {
			Console.WriteLine ("map target: " + map.GetComponent<KGFMapSystem> ().target.name);
		}
	}
}
