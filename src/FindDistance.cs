using UnityEngine;

/// <summary>
/// On each story vehicle: completes the level once the vehicle comes within 30 units of
/// play.parkingPoint while the level runs. naiKrna keeps a parked vehicle out of it.
/// </summary>
public class FindDistance : MonoBehaviour {

	public bool naiKrna;

	void Update () {
		if (naiKrna == false && play.playScript.levelStarted && GameManager.Instance.level_completed == false && GameManager.Instance.game_over == false) {
			if (Vector3.Distance (transform.position, play.playScript.parkingPoint.transform.position) < 30) {
				play.playScript.LevelComplete ();
			}
		}
	}
}
