/*
 * Drives the game only through Program.Run command lines, as a player would. The tests then check
 * objects by name, the two countdowns, PlayerPrefs and GameManager's flags. Screens slide in over
 * scaled time, and the freeze after a result comes later still. So each check on them follows a
 * "wait" long enough to run those frames. "touch" and "tap" run no frames, which lets a test
 * compare values straight across them.
 */
using UnityEngine;
using Xunit;

// PlayerPrefs, GameManager.Instance and Time are static: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test. Loading "none"
	/// empties the scene and its pending Invokes.
	/// </summary>
	public GameTests () {
		PlayerPrefs.DeleteAll ();
		GameManager.Instance = new GameManager ();
		Time.time = 0;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Scenes.Load ("none");
	}

	static void Run (params string[] lines) {
		foreach (string line in lines) {
			Program.Run (line);
		}
	}

	/// <summary>
	/// Finds inactive objects too, first in creation order.
	/// </summary>
	static GameObject Named (string name) {
		return Engine.objects.Find (o => o.name == name);
	}

	static float Y (string name) {
		return Named (name).transform.localPosition.y;
	}

	static float Countdown () {
		return Named ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count;
	}

	static float StoryCountdown () {
		return Named ("tk2dCamera").GetComponent<tk2dcam> ().count;
	}

	/// <summary>
	/// The run is over, its screen in view and the game frozen behind it.
	/// </summary>
	static void AssertRunEndedBehind (string screen) {
		Assert.True (GameManager.Instance.game_over);
		Assert.Equal (0, Y (screen));
		// A timeScale of 0 shows the freeze after the screen has come in.
		Assert.Equal (0, Time.timeScale);
	}

	static GameObject Ring (int n) {
		// Transform.Find also returns inactive direct children, so a ring can be checked after it
		// hides.
		return Named ("L1").transform.Find ("point (" + n + ")").gameObject;
	}

	[Fact]
	public void Checkpoint_countdown_starts_with_the_chosen_vehicle_and_ends_the_run_at_zero () {
		// No frames have run yet, so the level 1 countdown still reads its starting 100.
		Run ("pref Mode 2", "pref levelConditions 1", "load checkpointmode");
		Assert.Equal (100, Countdown ());
		Run ("pref levelConditions 8", "load checkpointmode", "wait 5");
		// Still 40 after 5 s, because the countdown waits for a vehicle.
		Assert.Equal (40, Countdown ());
		Assert.True (Named ("pilot").activeSelf);

		Run ("vehicle 1", "wait 10.5");
		Assert.False (Named ("pilot").activeSelf);
		Assert.True (Named ("heli").activeSelf && Named ("ModelHeli1").activeSelf && Named ("heliControlles").activeSelf);
		// After 525 frames about 29.5 s are left, shown floored as 00:29.
		Assert.Equal ("00:29", Named ("Timer").GetComponent<tk2dTextMesh> ().text);

		// 31 s runs out the remaining time, with room left for the game-over slide and the freeze.
		Run ("wait 31");
		AssertRunEndedBehind ("game_over_screen");
	}

	[Fact]
	public void Rings_add_their_shapes_seconds_and_the_end_point_unlocks_the_next_level () {
		Run ("pref Mode 2", "pref levelConditions 1", "pref Level 1", "load checkpointmode", "vehicle 4");
		// Bonus seconds per shape, Circle to Octagon; the Octagon at point (5) adds none.
		float[] seconds = { 5, 10, 15, 20, 0 };
		for (int n = 1; n <= 5; n++) {
			float before = Countdown ();
			// Touch finds only active objects, so each ring can be reached only after the previous
			// touch has switched it on.
			Run ("touch point (" + n + ")");
			// Touch runs no frames, so the countdown changes only by the bonus: 100 becomes 105 at
			// point (1).
			Assert.Equal (before + seconds [n - 1], Countdown ());
			Assert.Equal (n, GameManager.Instance.rings_collected);
			Assert.False (Ring (n).activeSelf);
			Assert.True (Ring (n + 1).activeSelf);
		}
		Assert.Contains (Engine.objects, o => o.transform.parent == Named ("Texts").transform && o.activeSelf);
		// The arrow turns to the next ring, "point (6)" at (600, 0, 100).
		Run ("wait 0.1");
		// From the arrow at the origin, atan2(600, 100) is about 80.54 degrees; a precision of 1
		// compares to one decimal place.
		Assert.Equal (80.54f, Named ("arrow").transform.rotation.eulerAngles.y, 1);
		// ShowText hides itself 1 s after being shown, and 0.1 + 1.1 s has passed.
		Run ("wait 1.1");
		Assert.DoesNotContain (Engine.objects, o => o.transform.parent == Named ("Texts").transform && o.activeSelf);

		Run ("touch point (6)");
		Assert.True (GameManager.Instance.level_completed);
		Assert.True (Named ("plane").transform.Find ("FinishCam").gameObject.activeSelf);
		Run ("wait 4");
		Assert.Equal (0, Y ("level_complete_screen"));
		// Level 1 was the highest unlocked level, so completing it raises Level to 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("Level"));
	}

	[Theory]
	[InlineData (1, "trainingmode")]
	[InlineData (2, "checkpointmode")]
	public void Water_spares_only_the_seaplane_and_terrain_always_ends_the_run (int mode, string scene) {
		// Vehicle 4 is the seaplane in both flight modes, and touching water does not end its run.
		Run ("pref Mode " + mode, "pref levelConditions 1", "load " + scene, "vehicle 4", "touch TasharenWater");
		Assert.False (GameManager.Instance.game_over);
		Run ("touch Terrain", "wait 1");
		Assert.True (GameManager.Instance.game_over);
		Assert.Equal (0, Y ("game_over_screen_1"));

		// The replayed scene loads once the tap is over, so "vehicle 3" picks a plane in the fresh
		// scene.
		Run ("tap replay_game", "vehicle 3", "touch TasharenWater");
		Assert.True (GameManager.Instance.game_over);
	}

	[Fact]
	public void Pause_freezes_a_checkpoint_run_and_a_Bnda_ends_it_only_after_resume () {
		// The pause screen slides for 0.5 s before time stops, so a 1 s wait covers it.
		Run ("pref Mode 2", "pref levelConditions 1", "load checkpointmode", "vehicle 1", "wait 1", "tap pause_game", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, Y ("pause_screen"));
		float count = Countdown ();
		// With timeScale at 0, every frame has deltaTime 0, so 5 s of frames leaves the countdown
		// as it was.
		Run ("wait 5", "touch Bnda");
		Assert.Equal (count, Countdown ());
		Assert.False (GameManager.Instance.game_over);

		Run ("tap resume_game", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (15, Y ("pause_screen"));
		Assert.True (Named ("heliControlles").activeSelf);
		Run ("touch Bnda");
		Assert.True (GameManager.Instance.game_over);
	}

	[Fact]
	public void Training_flies_untimed_until_a_Bnda_ends_the_run () {
		// Training has no countdown, so 120 s ends nothing, and its timer stays hidden at local y
		// 15.
		Run ("pref Mode 1", "load trainingmode", "vehicle 2", "wait 120");
		Assert.True (Named ("ModelHeli2").activeSelf);
		Assert.Equal (15, Y ("timer"));
		Assert.False (GameManager.Instance.game_over);

		Run ("touch Bnda", "wait 1");
		AssertRunEndedBehind ("game_over_screen_1");
	}

	[Fact]
	public void Story_level_starts_with_its_vehicle_and_completes_at_the_goal () {
		// The 1.1 s wait lets the level task screen slide in.
		Run ("pref Mode 3", "pref levelConditions2 1", "pref Level2 1", "load playscreen", "wait 1.1");
		Assert.True (Named ("SeaPlane").activeSelf && Named ("Story1").activeSelf);
		Assert.Same (Named ("plane"), Named ("map").GetComponent<KGFMapSystem> ().target);
		Assert.Equal (0, Y ("level_task_screen"));

		Run ("tap start_level", "wait 1");
		// A precision of 0 compares whole seconds only.
		Assert.Equal (129, StoryCountdown (), 0);
		Assert.True (Named ("planeControlles").activeSelf);
		// Moves the map's target, the plane, to the level 1 goal. FindDistance completes a level
		// within 30 units of the parking point.
		Run ("move 1975 36 1790", "wait 2");
		Assert.True (GameManager.Instance.level_completed);
		Assert.Equal (0, Y ("level_complete_screen"));
		Assert.Equal (2, PlayerPrefs.GetInt ("Level2"));
	}

	[Fact]
	public void The_last_story_level_shows_the_game_complete_screen_and_unlocks_nothing () {
		// On level 8 the game complete screen shows instead, and Level2 cannot rise past 8.
		Run ("pref Mode 3", "pref levelConditions2 8", "pref Level2 8", "load playscreen", "tap start_level", "wait 1", "move 2100 36 1892", "wait 2");
		Assert.Equal (0, Y ("game_complete_screen"));
		Assert.Equal (15, Y ("level_complete_screen"));
		Assert.Equal (8, PlayerPrefs.GetInt ("Level2"));

		// The freeze follows the slide, so it is checked a second later.
		Run ("wait 1");
		Assert.Equal (0, Time.timeScale);
		Run ("tap game_finished");
		Assert.Equal ("menu", Scenes.current);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void In_level_6_the_parked_plane_completes_nothing_and_the_jeep_reaches_the_goal () {
		// In level 6 the plane stays parked and the jeep is the one driven, so 3 s of frames
		// complete nothing.
		Run ("pref Mode 3", "pref levelConditions2 6", "load playscreen", "tap start_level", "wait 3");
		Assert.False (GameManager.Instance.level_completed);
		Assert.False (Named ("jeep").GetComponent<Rigidbody> ().isKinematic);
		// Five frames are enough once the jeep is at the goal.
		Run ("move 32 84 46", "wait 0.1");
		Assert.True (GameManager.Instance.level_completed);
	}

	[Fact]
	public void Story_level_5_starts_once_the_passengers_are_picked_up () {
		Run ("pref Mode 3", "pref levelConditions2 5", "load playscreen", "tap start_level", "wait 2");
		Assert.True (Named ("PickPassengers5").activeSelf);
		// tk2dcam counts only after levelStarted is set, so a countdown held at 140 means the
		// level has not started during the pickup.
		Assert.Equal (140, StoryCountdown ());
		Run ("wait 3");
		Assert.False (Named ("PickPassengers5").activeSelf);
		Assert.True (Named ("planeControlles").activeSelf);
		Assert.True (StoryCountdown () < 140);
	}

	[Fact]
	public void Story_countdown_stops_while_paused_and_ends_the_run_at_zero () {
		Run ("pref Mode 3", "pref levelConditions2 3", "load playscreen", "tap start_level", "wait 1");
		float count = StoryCountdown ();
		Run ("tap pause_game", "wait 1");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (0, Y ("pause_screen"));
		Run ("wait 5");
		Assert.Equal (count, StoryCountdown ());

		Run ("tap resume_game", "wait 1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (15, Y ("pause_screen"));
		Assert.True (Named ("planeControlles").activeSelf);
		// The countdown runs out within 200 s, and the screen and the freeze follow.
		Run ("wait 200");
		AssertRunEndedBehind ("game_over_screen");
	}

	[Fact]
	public void Story_water_ends_a_run_except_in_the_seaplane_levels () {
		// Level 1 is flown in the seaplane, so water spares it but terrain does not.
		Run ("pref Mode 3", "pref levelConditions2 1", "load playscreen", "tap start_level", "touch TasharenWater");
		Assert.False (GameManager.Instance.game_over);
		Run ("touch Terrain", "wait 1");
		Assert.Equal (0, Y ("game_over_screen_1"));

		// Reloading starts a new level; level 2 gets no water exemption.
		Run ("pref levelConditions2 2", "load playscreen", "tap start_level", "touch TasharenWater");
		Assert.True (GameManager.Instance.game_over);
	}

	[Fact]
	public void After_a_result_next_level_and_replay_ask_for_the_right_scene_and_level () {
		// After a crash, replay_game is expected to reload the same mode, clear game_over and
		// restart time.
		Run ("pref Mode 2", "pref levelConditions 3", "load checkpointmode", "vehicle 1", "touch Terrain", "wait 1", "tap replay_game");
		Assert.Equal ("checkpointmode", Scenes.current);
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameManager.Instance.game_over);
		// Asks for levelselection, which is empty here, and raises levelConditions from 3 to 4.
		Run ("tap next_level");
		Assert.Equal ("levelselection", Scenes.current);
		Assert.Equal (4, PlayerPrefs.GetInt ("levelConditions"));

		// Story mode counts in levelConditions2: 5 becomes 6.
		Run ("pref Mode 3", "pref levelConditions2 5", "load playscreen", "tap replay_game");
		Assert.Equal ("playscreen", Scenes.current);
		Run ("tap next_level");
		Assert.Equal ("levelselection", Scenes.current);
		Assert.Equal (6, PlayerPrefs.GetInt ("levelConditions2"));

		Run ("pref Mode 1", "load trainingmode", "tap replay_game");
		Assert.Equal ("trainingmode", Scenes.current);
	}

	[Fact]
	public void Menu_background_scrolls_and_puts_its_material_back_and_the_text_blinks () {
		Run ("load menu", "wait 1");
		Material material = Named ("background").GetComponent<Renderer> ().sharedMaterial;
		// A speed of 0.1 for 1 s gives 0.1, compared to two decimal places.
		Assert.Equal (0.1f, material.GetTextureOffset ("_MainTex").x, 2);
		Assert.True (Named ("partical1").GetComponent<ParticleSystem> ().isPlaying);
		Assert.InRange (Named ("finish").transform.localPosition.x, -3.5f, -1f);

		tk2dTextMesh text = Named ("text").GetComponent<tk2dTextMesh> ();
		Run ("tap RedIt");
		// The tap sends RedIt at once; green is 0, back at 255 by 0.5 s, and 0 again by 0.9 s.
		Assert.Equal (0, text.color.g);
		Run ("wait 0.5");
		Assert.Equal (255, text.color.g);
		Run ("wait 0.4");
		Assert.Equal (0, text.color.g);

		// The material is held from before, because the load clears every object; the test expects
		// leaving the menu to reset its offset.
		Run ("load levelselection");
		Assert.Equal (0, material.GetTextureOffset ("_MainTex").x);
	}

	[Theory]
	[InlineData (2, 3, 3, "level_complete_screen")]
	[InlineData (8, 8, 8, "game_complete_screen")]
	public void Replaying_a_lower_level_or_winning_the_last_unlocks_nothing (int level, int unlocked, int after, string screen) {
		Run ("pref Mode 2", "pref levelConditions " + level, "pref Level " + unlocked, "load checkpointmode");
		// Completes through the static script with no vehicle chosen and no frames run.
		playCheckPoint.playCheckScript.LevelComplete ();
		Run ("wait 1.1");
		Assert.Equal (after, PlayerPrefs.GetInt ("Level"));
		Assert.Equal (0, Y (screen));

		Run ("wait 0.1");
		Assert.Equal (0, Time.timeScale);
		Run ("tap game_finished");
		Assert.Equal ("menu", Scenes.current);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void Each_tutorial_shows_once_a_run () {
		Run ("pref Mode 2", "pref levelConditions 1", "load checkpointmode", "vehicle 1", "wait 1");
		Assert.True (Named ("HeliTutorial").activeSelf);
		// The constructor is the only reset of GameManager, so a second load in the same test
		// skips the tutorial that was already shown.
		Run ("load checkpointmode", "vehicle 1", "wait 1");
		Assert.False (Named ("HeliTutorial").activeSelf);
	}
}
