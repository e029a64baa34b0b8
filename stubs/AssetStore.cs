// Stand-ins for the asset-store packages the scripts call, none of them served by a registry:
// 2D Toolkit's text mesh, the KGF map, the RCC car camera, the Standard Assets AutoCam, and the
// DOTween namespace that play.cs names but does not use. Each keeps what it is given and no more.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;
	public Color32 color;
}

public class KGFMapSystem : MonoBehaviour {
	public GameObject target;

	public void SetTarget (GameObject target) {
		this.target = target;
	}
}

public class RCC_Camera : MonoBehaviour {
	/// <summary>
	/// A component of the car; its gameObject is the car.
	/// </summary>
	public Component playerCar;
}

namespace UnityStandardAssets.Cameras {

	public class AutoCam : MonoBehaviour {
		public Transform target;

		public void SetTarget (Transform target) {
			this.target = target;
		}
	}
}

namespace DG.Tweening {
}
