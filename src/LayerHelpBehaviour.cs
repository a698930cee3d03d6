using UnityEngine;

/// <summary>
/// Help screen with no logic of its own; whatever it shows comes from its objects.
/// </summary>
public class LayerHelpBehaviour : MonoBehaviour {
	/************/
	/** Method **/
	/************/
	private void Start() {

	}
	
	// Update is called once per frame
	private void Update () {
		
	}
}
