/*
 * Shows a panel with one close button that returns to the menu. Update reads the pointer while
 * currentLayer is 0 and counts down a 0.5 second delay while it is 2. PrepareResources must run
 * before any input is read; it caches the components and moves the panel to (10, 0).
 */
using UnityEngine;

public class LayerInfoBehaviour : MonoBehaviour {
	/*******************/
	/** OBJ GameObject */
	/*******************/
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu;
	public GameObject BTN_Close;

	
	/***************/
	/** Components */
	/***************/
	private GameController gameController;
	private LayerMenuBehaviour layerMenuBehaviour;
	private ButtonBehaviour buttonBehaviour_Close;
	
	private Collider2D COL2_BTN_Close;


	/**************/
	/** Variables */
	/**************/
	public int currentLayer;
	
	/** Time **/
	private float timeCharge = 0.5f;


	/************/
	/** Method **/
	/************/
	private void Start() {
		
	}

	// Update is called once per frame
	private void Update () {
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButton(touchPos);
		}

		// Other code sets currentLayer to 2 when it hands control here; input resumes once
		// timeCharge reaches zero, and the timer is refilled for next time.
		if (currentLayer == 2) {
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
		buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();

		buttonBehaviour_Close.PrepareResources();

		COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();

		gameObject.transform.position = new Vector2(10.0f,0.0f);
	}

	private void TouchOnButton(Vector2 touchPos) {
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			}
		}
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			} else {
				buttonBehaviour_Close.ReleaseButton();
			}
		}
		// Releasing over the close button hides the banner, gives the menu currentLayer 2 so it
		// waits out its own delay, and deactivates this panel; releasing anywhere else only clears
		// the pressed state.
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_Close.ReleaseButton();
			
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				gameController.HideBannerAd();
				layerMenuBehaviour.currentLayer = 2;
				layerMenuBehaviour.ShowObject();
				gameObject.SetActive(false);
			}
		}
	}
}
