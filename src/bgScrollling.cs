/*
 * Scrolls this renderer's main texture sideways over time and starts the "collision" and
 * "partical1" particle systems, drawn at sorting order 50.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;

	Vector2 savedOffset;

	void Start () {
		savedOffset = GetComponent<Renderer> ().sharedMaterial.GetTextureOffset ("_MainTex");
		GameObject.Find ("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find ("collision").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = 50;
		GameObject.Find ("partical1").GetComponent<ParticleSystem>().Play();
	}

	void Update () {
		// The offset wraps into [0,1). For example, speed 0.1 at 12 seconds gives 1.2, which wraps
		// to 0.2.
		float x = Mathf.Repeat (Time.time * speed, 1);
		Debug.Log ("X1 :" + x);
		Vector2 offset = new Vector2 (x, 0);
		GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset);
	}

	/// <summary>
	/// The shared material is edited directly, so the offset saved in Start is put back when this
	/// object is disabled.
	/// </summary>
	void OnDisable(){
		GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
