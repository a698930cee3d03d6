/*
 * Tints a sprite button with the controller's touch colour and plays the button sound on press,
 * then restores the normal colour on release; isTouch makes repeated press or release calls do
 * nothing until the other state is reached.
 */
using UnityEngine;

public class ButtonBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;

	private GameController gameController;
	private SpriteRenderer SPR_Button;
	private bool isTouch = false;
    
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		SPR_Button = gameObject.GetComponent<SpriteRenderer>();
	}
	public void TouchButton() {
		if(!isTouch) {
			gameController.SoundButton();
			SPR_Button.color = gameController.CLR_BTN_Touch;
			isTouch = true;
		}
	}
	public void ReleaseButton() {
		if(isTouch) {
			SPR_Button.color = gameController.CLR_BTN_Normal;
			isTouch = false;
		}
	}
}
