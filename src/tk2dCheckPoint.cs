/*
 * Counts down count seconds while playCheckPoint's level is started and unpaused, writing minutes
 * and seconds to the Timer text mesh. At zero it sets game_over and slides in the game-over
 * screen, followed by an ad and frozen time. It also opens the pause screen.
 */
using UnityEngine;

public class tk2dCheckPoint : MonoBehaviour {
	
	public tk2dTextMesh timer;
	public float count = 200;
	// Use this for initialization
	void Start () {
		timer = GameObject.Find ("Timer").GetComponent<tk2dTextMesh> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Because game_over is then set, this branch fires only once; level_completed and pause
		// also block it.
		if (count <= 0 && GameManager.Instance.game_over == false && GameManager.Instance.level_completed == false && GameManager.Instance.pause == false ){
			if(playCheckPoint.playCheckScript.levelStarted){
				GameManager.Instance.game_over = true;
				playCheckPoint.playCheckScript.HideControlles ();
				iTween.MoveTo (GameObject.Find ("game_over_screen"), iTween.Hash ("y", 0, "time", 1f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic,
				              "oncomplete","unityAdd","oncompletetarget",gameObject));
			}
		}
		if (count>0 && GameManager.Instance.pause == false) {
			if(playCheckPoint.playCheckScript.levelStarted){
				count -= Time.deltaTime;
				// Clamped at 0 so negative time is never shown. For example, count 75.4 gives 1
				// minute and 15 seconds, displayed as "01:15".
				if (count < 0) {
					count = 0;
				}
				var minutes = Mathf.FloorToInt(count / 60);
			    var seconds = Mathf.FloorToInt(count % 60);
			    timer.text = string.Format ("{0:00}:{1:00}", minutes, seconds);
			}
		}
	}
	void unityAdd(){
		playCheckPoint.playCheckScript.HideControlles ();
		TsAdsManager.ShowUnityAd ();
		Invoke ("stuck", 0.1f);
	}
	void stuck(){
		Time.timeScale = 0;
		AudioListener.pause = true;
	}

	/// <summary>
	/// Ignored after game over or level completion. Time freezes only when the pause screen tween
	/// finishes and TimeZero runs.
	/// </summary>
	void pause_game(){
		if (GameManager.Instance.game_over == false && GameManager.Instance.level_completed == false ){
			GameManager.Instance.pause = true;
			playCheckPoint.playCheckScript.HideControlles();
			iTween.MoveTo (GameObject.Find ("pause_screen"), iTween.Hash ("y", 0, "time", .5f, "delay", 0.0f, "islocal", true, "easetype", iTween.EaseType.linear,
				"oncomplete","TimeZero","oncompletetarget",gameObject));
			}
	}

	void TimeZero(){
		AudioListener.pause = true;
		Time.timeScale = 0;
	}

	void PlayHooter(){
		GameObject.Find ("Hooter").GetComponent<AudioSource> ().Play ();
	}
}
