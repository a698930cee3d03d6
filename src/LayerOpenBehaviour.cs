/*
 * Plays the logo animation for three seconds, then activates the menu layer at the origin, asks
 * the controller for the first reward and deactivates itself. PrepareResources must run before the
 * first Update, since both the logo renderer and the controller are cached there.
 */
using UnityEngine;

public class LayerOpenBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu;
	public GameObject OBJ_Logo;

	private GameController gameController;

	private SpriteRenderer SPR_OBJ_Logo;
	public Sprite[] SP_Logos;
	/// <summary>
	/// timeFrame starts at 0, so the first Update shows frame 0 at once. timeLoad counts down the 3
	/// s splash.
	/// </summary>
	float timeFrame, timeLoad = 3;
	float resetTimeFrame = 0.2f;
	int currentFrame;

	void Update () {
		timeLoad -= Time.deltaTime;
		if (timeLoad <= 0) {
			// ShowLayerMenu deactivates this object, which ends later Updates, but the animation
			// still steps once on this frame.
			ShowLayerMenu();
		}

		AnimationLogo();
	}

	//-----------------------------------------------------------------------------------------------
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		SPR_OBJ_Logo = OBJ_Logo.GetComponent<SpriteRenderer>();
	}

	void ShowLayerMenu() {
		OBJ_Layer_Menu.SetActive(true);
		OBJ_Layer_Menu.transform.position = Vector2.zero;

		gameController.FisrtReward();
		gameObject.SetActive(false);
	}

	//-----------------------------------------------------------------------------------------------
	void AnimationLogo() {
		timeFrame -= Time.deltaTime;
		if (timeFrame <= 0) {
			// SP_Logos needs at least 8 sprites. Frames change every 0.2 s, so a loop of 8 frames
			// takes 1.6 s and the 3 s splash shows just under two loops.
			SPR_OBJ_Logo.sprite = SP_Logos[currentFrame];
			currentFrame ++;

			if (currentFrame >= 8) { currentFrame = 0; }
			timeFrame = resetTimeFrame;
		}
	}


}
