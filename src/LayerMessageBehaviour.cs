/*
 * Shows a one-button message layer whose text is picked by a numeric result code. Releasing OK
 * hands control back to the layer named by backId, then deactivates this one. backId must be set
 * before RefreshLayer, because result 0 and the HideTexts step both read it. Touches count only
 * after the 0.5 s state-2 delay expires.
 */
using UnityEngine;

public class LayerMessageBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu, OBJ_Layer_GetDiamond, OBJ_Layer_Finish;
	public GameObject BTN_Ok;
	public GUIText TXT_Message;

	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerGetDiamondBehaviour layerGetDiamondBehaviour;
	private LayerFinishBehaviour layerFinishBehaviour;

	private ButtonBehaviour buttonBehaviour_Ok;
	private Collider2D COL2_BTN_Ok;
	float timeCharge = 0.5f;

	/// <summary>
	/// Read both in RefreshLayer and on OK release. Result 4 overwrites it with 2, so the welcome
	/// message always returns to the menu.
	/// </summary>
	public int backId; //0: get diamond, 1: finish, 2: menu
	public int currentLayer; //0: show, 1: active, 2: hide

	void Start () {
	
	}

	void Update () {
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButtons(touchPos);
		}
		//layer hide
		if (currentLayer == 2) {
			timeCharge -= Time.deltaTime;
			if (timeCharge <= 0) {
				currentLayer = 0;
				timeCharge = 0.5f;
			}
		}
	}

	//-----------------------------------------------------------------------------------------------
	public void PrepareResources() {
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
		layerGetDiamondBehaviour = OBJ_Layer_GetDiamond.GetComponent<LayerGetDiamondBehaviour>();
		layerFinishBehaviour = OBJ_Layer_Finish.GetComponent<LayerFinishBehaviour>();

		buttonBehaviour_Ok = BTN_Ok.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Ok.PrepareResources();

		COL2_BTN_Ok = BTN_Ok.GetComponent<Collider2D>();

		gameObject.transform.position = new Vector2(10, 0);
	}

	/// <summary>
	/// Codes 0 to 4 each choose a text, and any other value leaves the previous text but still runs
	/// the backId check. Example: result 3 with backId 0 shows the no-video text and hides the
	/// diamond layer's texts, which OK restores.
	/// </summary>
	public void RefreshLayer(int result) {
		if (result == 0) {
			TXT_Message.text = "Received 1 Diamond\nfor watching video";
			if (backId == 1) {
				layerFinishBehaviour.isVideo = true;
			}
		} if (result == 1) {
			TXT_Message.text = "The video was skipped";
		} if (result == 2) {
			TXT_Message.text = "The video failed to be shown";
		} if (result == 3) {
			TXT_Message.text = "No video available at the moment";
		} if (result == 4) {
			backId = 2;
			TXT_Message.text = "Welcome!\nWe give you the first\n20 Diamond for Free. Enjoy!";
		}

		if (backId == 0) {
			layerGetDiamondBehaviour.HideTexts();
		}
	}

	//-----------------------------------------------------------------------------------------------
	private void TouchOnButtons(Vector2 touchPos) {
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_Ok == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Ok.TouchButton();
			} 
		} 
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_Ok == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Ok.TouchButton();
			} else { buttonBehaviour_Ok.ReleaseButton(); }
		} 
		//release
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_Ok.ReleaseButton();
			if (COL2_BTN_Ok == Physics2D.OverlapPoint(touchPos)) {
				// Each return target gets currentLayer 2, so it waits half a second before reading
				// input. For backId 1, the finish layer is refreshed first.
				if (backId == 0) {
					layerGetDiamondBehaviour.currentLayer = 2;
					layerGetDiamondBehaviour.ShowTexts();
				} if (backId == 1) {
					layerFinishBehaviour.RefreshLayer();
					layerFinishBehaviour.currentLayer = 2;
				} if (backId == 2) {
					layerMenuBehaviour.currentLayer = 2;
				}
				// Deactivating the object stops this Update until something activates it again.
				gameObject.SetActive(false);
			}
		}
	}


}
