/*
 * Reacts to the player entering this checkpoint's trigger, with this object's own tag choosing the
 * outcome. "pointEnd" plays the coin sound and shows a random text. If the helicopter or plane is
 * active on playCheckPoint.playCheckScript, it also switches to that vehicle's FinishCam and calls
 * CallLevelComplete. The shape tags increment GameManager.Instance.rings_collected, add to the
 * tk2dCheckPoint count, play the sound and show a text. They then reveal the next numbered point
 * of the current level. Each branch ends by deactivating this object.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {

	bool once;

	/// <summary>
	/// Holds the point found for the following ring, or null when the level has none. It is
	/// reassigned on every shape pickup.
	/// </summary>
	GameObject nextRing;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider other) {


		// Only colliders tagged "Player" count. If this object has none of the listed tags, the
		// player's entry still prints the counter but changes nothing.
		if (other.tag == "Player") {

			if(this.gameObject.tag == "pointEnd") {


				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();

				// The integer Random.Range excludes its upper bound, so rand is 0 to 4, and the
				// "Texts" object needs at least five children.
				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();

				// The helicopter is checked before the plane. If neither is on, the level is not
				// completed, but the point is still hidden.
				if (playCheckPoint.playCheckScript.heliOn) {
					playCheckPoint.playCheckScript.heli.transform.Find ("FinishCam").gameObject.SetActive (true);
					playCheckPoint.playCheckScript.heliCam.SetActive (false);
					playCheckPoint.playCheckScript.CallLevelComplete ();
				} else if (playCheckPoint.playCheckScript.planeOn) {
					playCheckPoint.playCheckScript.plane.transform.Find ("FinishCam").gameObject.SetActive (true);
					playCheckPoint.playCheckScript.planeCam.SetActive (false);
					playCheckPoint.playCheckScript.CallLevelComplete ();
				} 
			
				this.gameObject.SetActive (false);


			}else if(this.gameObject.tag == "Circle") {

				// The counter rises before the lookup below. So after the first ring (count 1),
				// the search is for "point (2)".
				GameManager.Instance.rings_collected++;

				// Points by shape: Circle 5, Square 10, Pentagon 15, Hexagon 20. Octagon adds
				// nothing to count.
				GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count += 5f;

				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();


				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();




				// Searches the object named "L" plus levelConditions for the next point. For
				// example, with levelConditions 3 and two rings collected, it looks in L3 for
				// "point (3)". A missing child gives null and leaves nextRing empty. A missing "L"
				// object makes the .transform access throw.
				if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")")) {

					nextRing = GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				
				} else {
				
					nextRing = null;

				}

				if (nextRing) {
				
					// Only the next point is revealed, so rings appear one at a time in numbered
					// order.
					nextRing.SetActive (true);

				}

				this.gameObject.SetActive (false);

			}else if(this.gameObject.tag == "Square") {

				GameManager.Instance.rings_collected++;

				GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count += 10f;

				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();

				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();


				if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")")) {

					nextRing = GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				
				} else {

					nextRing = null;

				}

				if (nextRing) {

					nextRing.SetActive (true);

				}

				this.gameObject.SetActive (false);

			}else if(this.gameObject.tag == "Pentagon") {

				GameManager.Instance.rings_collected++;

				GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count += 15f;

				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();



				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();


				if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")")) {

					nextRing = GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				
				} else {

					nextRing = null;

				}

				if (nextRing) {

					nextRing.SetActive (true);

				}

				this.gameObject.SetActive (false);

			}else if(this.gameObject.tag == "Hexagon") {

				GameManager.Instance.rings_collected++;

				GameObject.Find ("tk2dCamera").GetComponent<tk2dCheckPoint> ().count += 20f;

				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();



				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();

				if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")")) {

					nextRing = GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				
				} else {

					nextRing = null;

				}

				if (nextRing) {

					nextRing.SetActive (true);

				}

				this.gameObject.SetActive (false);

			}else if(this.gameObject.tag == "Octagon") {

				GameManager.Instance.rings_collected++;

				GameObject.Find ("CoinSound").GetComponent<AudioSource> ().Play ();


				int rand = Random.Range (0, 5);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.SetActive (true);
				GameObject.Find ("tk2dCamera").transform.Find("Texts").GetChild(rand).gameObject.GetComponent<ShowText> ().OnIt();



				if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")")) {

					nextRing = GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find ("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject;
				
				} else {

					nextRing = null;

				}

				if (nextRing) {

					nextRing.SetActive (true);

				}

				this.gameObject.SetActive (false);

			}
			// Logs the running total after any player entry, including pointEnd, which leaves the
			// total unchanged.
			print ("RingCounter" + GameManager.Instance.rings_collected);

			}
	}

	void FalseIt(){
		this.gameObject.SetActive (false);
	}
}
