using UnityEngine;

/// <summary>
/// One of the praise texts that rings_collect shows; it hides itself again after a second.
/// </summary>
public class ShowText : MonoBehaviour {

	public void OnIt () {
		Invoke ("OffIt", 1f);
	}

	void OffIt () {
		gameObject.SetActive (false);
	}
}
