using UnityEngine;

public class PointToDestination : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// After two rings are collected it seeks "point (3)"; if none is found, the rotation stays
		// unchanged.
		if (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find (("point (" + (GameManager.Instance.rings_collected + 1) + ")"))) {
			transform.LookAt (GameObject.Find ("L" + PlayerPrefs.GetInt ("levelConditions")).transform.Find (("point (" + (GameManager.Instance.rings_collected + 1) + ")")).transform.position);
		}

	}
}
