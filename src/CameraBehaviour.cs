using UnityEngine;

public class CameraBehaviour : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Camera camera = this.GetComponent<Camera>();
		camera.aspect = 0.6f;
	}
}
