/*
 * Loads a StartApp ad at start, and when Escape is released, quits unless onBackPressed returns
 * true.
 */
using UnityEngine;

using Soomla;
using StartApp;


public class StartAppBackPlugin: MonoBehaviour {

	void Start() {
		StartAppWrapper.loadAd();
	}

	void Update() {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			if(!StartAppWrapper.onBackPressed(name)){
				exit();
			}
		}
	}

	private void exit() {
		Application.Quit();
	}
}
