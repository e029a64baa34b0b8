using UnityEngine;

/// <summary>
/// Countdown for story levels, the twin of tk2dCheckPoint driven by play: it counts only once
/// play.levelStarted is set, not while paused or after a result, and ends the run at zero.
/// </summary>
public class tk2dcam : MonoBehaviour {

	public tk2dTextMesh timer;
	/// <summary>
	/// play.start_level overwrites this for levels 1..8.
	/// </summary>
	public float count = 200;

	void Start () {
		timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ();
	}

	void Update () {
		if (GameManager.Instance.game_over || GameManager.Instance.level_completed || GameManager.Instance.pause || !play.playScript.levelStarted) {
			return;
		}
		if (count <= 0) {
			GameManager.Instance.game_over = true;
			play.playScript.HideControlles ();
			iTween.MoveTo (GameObject.Find ("game_over_screen"), iTween.Hash ("y", 0, "time", 1f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic,
				"oncomplete","unityAdd","oncompletetarget",gameObject));
		} else {
			count -= Time.deltaTime;
			if (count < 0) {
				count = 0;
			}
			timer.text = string.Format ("{0:00}:{1:00}", Mathf.FloorToInt (count / 60), Mathf.FloorToInt (count % 60));
		}
	}

	void unityAdd(){
		play.playScript.HideControlles ();
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}

	void stuck(){
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	/// <summary>
	/// The story pause button; play.resume_game undoes it.
	/// </summary>
	void pause_game(){
		if (GameManager.Instance.game_over == false && GameManager.Instance.level_completed == false ){
			GameManager.Instance.pause = true;
			play.playScript.HideControlles ();
			// Time stops only once the pause screen has slid in, as the tween runs on scaled time.
			iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear,
				"oncomplete","TimeZero","oncompletetarget",gameObject));
		}
	}

	void TimeZero(){
		AudioListener.pause = true;
		Time.timeScale = 0;
	}
}
