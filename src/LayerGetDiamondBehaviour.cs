/*
 * Runs a panel with a close button, a free-reward button and three diamond purchase buttons, and
 * passes each finished tap to the shared GameController. PrepareResources must run first, because
 * it caches every component and moves the panel to (10, 0). After that, Update reads the pointer
 * while currentLayer is 0, and TouchOnButtons presses, releases and fires the buttons. Closing
 * reopens the screen named by backId and sets that screen's currentLayer to 2, so it waits out its
 * own delay, then deactivates this panel.
 */
using UnityEngine;

public class LayerGetDiamondBehaviour : MonoBehaviour {
	/*******************/
	/** OBJ GameObject */
	/*******************/
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Layer_Select;
	public GameObject OBJ_Layer_Message;

	public GameObject BTN_Close;
	public GameObject BTN_Free;
	public GameObject BTN_50D;
	public GameObject BTN_120D;
	public GameObject BTN_400D;

	public GameObject OBJ_Text;
	
	/***************/
	/** Components */
	/***************/
	private GameController gameController;
	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerSelectBehaviour layerSelectBehaviour;
	private LayerMessageBehaviour layerMessageBehaviour;

	private ButtonBehaviour buttonBehaviour_Close;
	private ButtonBehaviour buttonBehaviour_Free;
	private ButtonBehaviour buttonBehaviour_50D;
	private ButtonBehaviour buttonBehaviour_120D;
	private ButtonBehaviour buttonBehaviour_400D;

	/// <summary>
	/// Each hit test compares one of these colliders with the single collider that
	/// Physics2D.OverlapPoint returns, so a button reacts only when its collider is the one found
	/// at the pointer.
	/// </summary>
	private Collider2D COL2_BTN_Close;
	private Collider2D COL2_BTN_Free;
	private Collider2D COL2_BTN_50D;
	private Collider2D COL2_BTN_120D;
	private Collider2D COL2_BTN_400D;


	/**************/
	/** Variables */
	/**************/
	public int currentLayer;
	/// <summary>
	/// Any other value skips every branch in the close handler, and the panel is then only
	/// deactivated.
	/// </summary>
	public int backId; // 0 = Menu / 1 = Play / 2 = Select

	/** Time **/
	private float timeCharge = 0.5f;


	/************/
	/** Method **/
	/************/
	private void Start() {

	}

	// Update is called once per frame
	private void Update () {
		// currentLayer gates input. At 0 the pointer is read, at 2 timeCharge counts down and then
		// returns to 0, and any other value leaves input off, such as the 1 set by the free
		// button, which nothing in this class changes back.
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButtons(touchPos);
		}

		if (currentLayer == 2) {
			// At 60 frames per second deltaTime is about 0.0167, so about 30 frames pass before
			// 0.5 seconds run out; the timer is then refilled to 0.5 for the next time
			// currentLayer becomes 2.
			timeCharge -= Time.deltaTime;

			if (timeCharge <= 0) {
				currentLayer = 0;
				timeCharge = 0.5f;
			}
		}
	}

	/**
	 * Prepare Resources Method
	 */
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerSelectBehaviour = OBJ_Layer_Select.GetComponent<LayerSelectBehaviour>();
		layerMessageBehaviour = OBJ_Layer_Message.GetComponent<LayerMessageBehaviour>();

		buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Free = BTN_Free.GetComponent<ButtonBehaviour>();
		buttonBehaviour_50D = BTN_50D.GetComponent<ButtonBehaviour>();
		buttonBehaviour_120D = BTN_120D.GetComponent<ButtonBehaviour>();
		buttonBehaviour_400D = BTN_400D.GetComponent<ButtonBehaviour>();

		buttonBehaviour_Close.PrepareResources();
		buttonBehaviour_Free.PrepareResources();
		buttonBehaviour_50D.PrepareResources();
		buttonBehaviour_120D.PrepareResources();
		buttonBehaviour_400D.PrepareResources();

		COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();
		COL2_BTN_Free = BTN_Free.GetComponent<Collider2D>();
		COL2_BTN_50D = BTN_50D.GetComponent<Collider2D>();
		COL2_BTN_120D = BTN_120D.GetComponent<Collider2D>();
		COL2_BTN_400D = BTN_400D.GetComponent<Collider2D>();

		gameObject.transform.position = new Vector2(10.0f,0.0f);
	}


	/**
	 * Show - Hide
	 */
	public void ShowTexts() {
		OBJ_Text.SetActive(true);
	}
	public void HideTexts() {
		OBJ_Text.SetActive(false);
	}


	/**
	 * Touch On Buttons
	 */
	private void TouchOnButtons(Vector2 touchPos) {
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			}
			if (COL2_BTN_Free == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Free.TouchButton();
			}
			if (COL2_BTN_50D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_50D.TouchButton();
			}
			if (COL2_BTN_120D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_120D.TouchButton();
			}
			if (COL2_BTN_400D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_400D.TouchButton();
			}
		}
		// While the button is held, each frame marks the button under the pointer as touched and
		// releases the others, so sliding off a button drops its pressed state.
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			} else {
				buttonBehaviour_Close.ReleaseButton();
			}
			if (COL2_BTN_Free == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Free.TouchButton();
			} else {
				buttonBehaviour_Free.ReleaseButton();
			}
			if (COL2_BTN_50D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_50D.TouchButton();
			} else {
				buttonBehaviour_50D.ReleaseButton();
			}
			if (COL2_BTN_120D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_120D.TouchButton();
			} else {
				buttonBehaviour_120D.ReleaseButton();
			}
			if (COL2_BTN_400D == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_400D.TouchButton();
			} else {
				buttonBehaviour_400D.ReleaseButton();
			}
		}
		// All buttons are released first, then only the button under the pointer at release time
		// acts, so a press that slides off before release does nothing.
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_Close.ReleaseButton();
			buttonBehaviour_Free.ReleaseButton();
			buttonBehaviour_50D.ReleaseButton();
			buttonBehaviour_120D.ReleaseButton();
			buttonBehaviour_400D.ReleaseButton();

			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				// backId picks the screen to return to, and that screen gets currentLayer 2 so it
				// waits 0.5 seconds before reading input.
				if (backId == 0) {
					layerMenuBehaviour.currentLayer = 2;
					layerMenuBehaviour.ShowObject();
					gameController.HideBannerAd();
					gameController.HideDiamond();
				}
				else if (backId == 1) {
					layerPlayBehaviour.currentLayer = 2;
					layerPlayBehaviour.ShowBoxs();
					layerPlayBehaviour.ShowObject();
					gameController.HideBannerAd();
				}
				else if (backId == 2) {
					OBJ_Layer_Select.SetActive(true);
					OBJ_Layer_Select.transform.position = Vector2.zero;
					layerSelectBehaviour.ShowObject();
					layerSelectBehaviour.currentLayer = 2;
					gameController.HideBannerAd();
				}
				gameObject.SetActive(false);
			}
			if (COL2_BTN_Free == Physics2D.OverlapPoint(touchPos)) {
				gameController.ShowRewardedVideo();
				// currentLayer 1 matches neither branch in Update, so this panel stops reading
				// input after the video request; the message layer's backId is set to 0 at the
				// same time.
				currentLayer = 1;
				layerMessageBehaviour.backId = 0;
			}
			if (COL2_BTN_50D == Physics2D.OverlapPoint(touchPos)) {
				// The purchase buttons only call into GameController and leave this panel open and
				// reading input.
				gameController.Buy50Diamonds();
			}
			if (COL2_BTN_120D == Physics2D.OverlapPoint(touchPos)) {
				gameController.Buy120Diamonds();
			}
			if (COL2_BTN_400D == Physics2D.OverlapPoint(touchPos)) {
				gameController.Buy400Diamonds();
			}
		}
	}
}
