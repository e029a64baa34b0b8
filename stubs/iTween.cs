// Stand-in for iTween, the asset-store tweening script: MoveTo with the keys the scripts pass. It
// runs on scaled time, so a move stalls while Time.timeScale is 0, and eases linearly for every type.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { linear, easeOutElastic }

	Hashtable args;
	Vector3 from;
	float elapsed;
	bool moving;

	/// <summary>
	/// Keys are case-insensitive.
	/// </summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) {
			hash [args [i]] = args [i + 1];
		}
		return hash;
	}

	/// <summary>
	/// A newer move of the same object replaces the running one.
	/// </summary>
	public static void MoveTo (GameObject target, Hashtable args) {
		iTween tween = target.GetComponent<iTween> ();
		if (!tween) {
			tween = target.AddComponent<iTween> ();
		}
		tween.args = args;
		tween.elapsed = 0;
		tween.moving = false;
	}

	float Number (string key, float otherwise) {
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : otherwise;
	}

	void Update () {
		if (args == null) {
			return;
		}
		bool local = args.ContainsKey ("islocal") && (bool)args ["islocal"];
		float delay = Number ("delay", 0), time = Number ("time", 1);
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!moving) {
			moving = true;
			from = local ? transform.localPosition : transform.position;
		}
		Vector3 to = new Vector3 (Number ("x", from.x), Number ("y", from.y), Number ("z", from.z));
		float done = time > 0 ? Math.Min ((elapsed - delay) / time, 1) : 1;
		Vector3 at = done < 1 ? from + (to - from) * done : to;
		if (local) {
			transform.localPosition = at;
		} else {
			transform.position = at;
		}
		if (done >= 1) {
			Hashtable finished = args;
			args = null;
			if (finished.ContainsKey ("oncomplete")) {
				GameObject target = finished.ContainsKey ("oncompletetarget") ? (GameObject)finished ["oncompletetarget"] : gameObject;
				target.SendMessage ((string)finished ["oncomplete"]);
			}
		}
	}
}
