/*
 * Ends the run when a collider tagged Bnda enters this trigger, calling the game-over handler
 * picked by the stored Mode.
 */
using UnityEngine;

public class BndaOver : MonoBehaviour {

	void Start () {
	
	}

    void OnTriggerEnter(Collider c) {

        if (c.gameObject.tag == "Bnda") {

            // Only modes 1 and 2 react, and never while paused.
            switch (PlayerPrefs.GetInt("Mode")) {


                case 2:
                    if (!GameManager.Instance.pause) {
                        GameManager.Instance.game_over = true;
                        playCheckPoint.playCheckScript.GameOver();
                    }
                break;

				case 1:
				    if (!GameManager.Instance.pause) {
				        GameManager.Instance.game_over = true;
				        playTraining.playTrainingScript.GameOver();
				    }
				break;

            }
        }
    }
}
