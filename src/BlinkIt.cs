/*
 * Flashes this object's tk2dTextMesh red and white, holding each colour 0.4 seconds, once RedIt or
 * WhiteIt is first called.
 */
using UnityEngine;

public class BlinkIt : MonoBehaviour {
	void Start () {
	}

    public void RedIt() {

        // Skipping the reschedule while inactive ends the chain.
        if (gameObject.activeSelf) {
            gameObject.GetComponent<tk2dTextMesh>().color = new Color32(255, 0, 0, 255);
            Invoke("WhiteIt", 0.4f);
        }
    }

    public void WhiteIt() {

        if (gameObject.activeSelf) {
            gameObject.GetComponent<tk2dTextMesh>().color = new Color32(255, 255, 255, 255);
            Invoke("RedIt", 0.4f);
        }
    }


}
