/*
 * Ends the run when this object touches something tagged "water" or "terrain", whether through a
 * solid collision or a trigger overlap. The stored "Mode" preference picks which controller's
 * GameOver is called: mode 2 uses the playCheckPoint script, mode 1 the playTraining script, and
 * mode 3 the play script. Any other mode does nothing. GameManager.Instance.game_over is set first
 * in each case. Water is survivable in some setups: modes 1 and 2 ignore it when "VehicleNo" is 4,
 * and mode 3 ignores it when "levelConditions2" is 1, 4, 5 or 7. Terrain ends the run in all three
 * modes.
 */
using UnityEngine;

public class WaterGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// OnTriggerEnter repeats these exact rules for trigger colliders, so any change to the
	/// conditions has to be made in both methods.
	/// </summary>
	void OnCollisionEnter (Collision c) {

		if (PlayerPrefs.GetInt ("Mode") == 1 || PlayerPrefs.GetInt ("Mode") == 2) {

			if (PlayerPrefs.GetInt ("Mode") == 2) {

				// With VehicleNo 4, a water hit falls through to the terrain test. That test fails
				// for a "water" tag, so nothing happens.
				if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("VehicleNo") != 4) { 
					GameManager.Instance.game_over = true;
					playCheckPoint.playCheckScript.GameOver ();
				} else if (c.gameObject.tag == "terrain") { 
					GameManager.Instance.game_over = true;
					playCheckPoint.playCheckScript.GameOver ();
				}
			} else if (PlayerPrefs.GetInt ("Mode") == 1) {
			
				if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("VehicleNo") != 4) { 
					GameManager.Instance.game_over = true;
					playTraining.playTrainingScript.GameOver ();
				} else if (c.gameObject.tag == "terrain") { 
					GameManager.Instance.game_over = true;
					playTraining.playTrainingScript.GameOver ();
				}
			}
		
		} else if (PlayerPrefs.GetInt ("Mode") == 3) {
			
			// For example, with levelConditions2 at 4, touching water leaves the run going, while
			// at 2 it ends the run.
			if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("levelConditions2") != 1 && PlayerPrefs.GetInt("levelConditions2") != 4 && PlayerPrefs.GetInt("levelConditions2") != 5 && PlayerPrefs.GetInt("levelConditions2") != 7) { 
				GameManager.Instance.game_over = true;
				play.playScript.GameOver ();
			} else if (c.gameObject.tag == "terrain" ) { 
				GameManager.Instance.game_over = true; 
				play.playScript.GameOver();
			}
		}
		

	}

	void OnTriggerEnter (Collider c) {

		if (PlayerPrefs.GetInt ("Mode") == 1 || PlayerPrefs.GetInt ("Mode") == 2) {

			if (PlayerPrefs.GetInt ("Mode") == 2) {

				if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("VehicleNo") != 4) {
					GameManager.Instance.game_over = true;
					playCheckPoint.playCheckScript.GameOver ();
				} else if (c.gameObject.tag == "terrain") { 
					GameManager.Instance.game_over = true;
					playCheckPoint.playCheckScript.GameOver ();
				}
			} else if (PlayerPrefs.GetInt ("Mode") == 1) {

				if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("VehicleNo") != 4) {

                    GameManager.Instance.game_over = true;
					playTraining.playTrainingScript.GameOver ();
				} else if (c.gameObject.tag == "terrain") { 
					GameManager.Instance.game_over = true;
					playTraining.playTrainingScript.GameOver ();
				}
			}



		} else if (PlayerPrefs.GetInt ("Mode") == 3) {
			
			if (c.gameObject.tag == "water" && PlayerPrefs.GetInt("levelConditions2") != 1 && PlayerPrefs.GetInt("levelConditions2") != 4 && PlayerPrefs.GetInt("levelConditions2") != 5 && PlayerPrefs.GetInt("levelConditions2") != 7) { 
				GameManager.Instance.game_over = true;
				play.playScript.GameOver ();
			} else if (c.gameObject.tag == "terrain" ) { 
				GameManager.Instance.game_over = true; 
								play.playScript.GameOver();

			}
		}
	}
}
