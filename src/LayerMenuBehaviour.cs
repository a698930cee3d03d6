/*
 * Drives the main menu. In state 0, each frame maps the pointer to world space and tests six
 * button colliders. Buttons show pressed while held and act on release. Most releases hide the
 * four main buttons, set this layer to state 1 and bring a target layer to the origin, usually
 * giving that layer currentLayer 2 so it waits half a second before reading input.
 * PrepareResources must run first, since it fills every cached component. Other layers return
 * control by setting currentLayer back to 2, and some also call ShowObject.
 */
using UnityEngine;

public class LayerMenuBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Play, OBJ_Layer_Knowledge, OBJ_Layer_Option, OBJ_Layer_GetDiamond, OBJ_Layer_Info, OBJ_Layer_Confirm;
	public GameObject BTN_Play, BTN_Knowledge, BTN_Option, BTN_GetDiamond, BTN_Info, BTN_NoAds;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerKnowledgeBehaviour layerKnowledgeBehaviour;
	private LayerOptionBehaviour layerOptionBehaviour;
	private LayerGetDiamondBehaviour layerGetDiamondBehaviour;
	private LayerConfirmBehaviour layerConfirmBehaviour;

	private ButtonBehaviour buttonBehaviour_Play, buttonBehaviour_Knowledge, buttonBehaviour_Option, buttonBehaviour_GetDiamond, buttonBehaviour_Info, buttonBehaviour_NoAds;
	private Collider2D COL2_BTN_Play, COL2_BTN_Knowledge, COL2_BTN_Option, COL2_BTN_GetDiamond, COL2_BTN_Info, COL2_BTN_NoAds;
	private SpriteRenderer SPR_BTN_NoAds;

	/// <summary>
	/// In state 0, Update reads input. In state 2, it counts timecharge down to zero and then
	/// switches to 0. State 1 does neither, so the menu stays inert until another layer sets it to
	/// 2.
	/// </summary>
	public int currentLayer; //0: show, 1: active, 2: hide
	/// <summary>
	/// Delay in seconds spent in state 2 before input is read again. It is reset to 0.5 each time
	/// it expires, so every return to the menu ignores touches for the same half second.
	/// </summary>
	float timecharge = 0.5f;

	void Start () {
	
	}

	void Update () {
		//layer1
		if (currentLayer == 0) {
			// ScreenToWorldPoint returns a Vector3, and the implicit conversion to Vector2 drops
			// z, which Physics2D.OverlapPoint does not use.
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButtons(touchPos);
			//back panel
			if (Input.GetKeyUp(KeyCode.Escape)) {
				currentLayer = 1;
				HideObject();
				gameController.ShowLayerAd();
			}
		}
		//layer hide
		if (currentLayer == 2) {
			// Example: at 60 fps deltaTime is about 0.0167, so the 0.5 s charge runs out after
			// about 30 frames and the menu then switches to state 0.
			timecharge -= Time.deltaTime;
			if (timecharge <= 0) {
				currentLayer = 0;
				timecharge = 0.5f;
			}
		}
	}

	//-----------------------------------------------------------------------------------------------
	public void PrepareResources() {
		// Components are cached once here. Update and TouchOnButtons use them without null checks,
		// so this must run before the menu reaches state 0.
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();

		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerKnowledgeBehaviour = OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>();
		layerOptionBehaviour = OBJ_Layer_Option.GetComponent<LayerOptionBehaviour>();
		layerGetDiamondBehaviour = OBJ_Layer_GetDiamond.GetComponent<LayerGetDiamondBehaviour>();
		layerConfirmBehaviour = OBJ_Layer_Confirm.GetComponent<LayerConfirmBehaviour>();

		buttonBehaviour_Play = BTN_Play.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Knowledge = BTN_Knowledge.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Option = BTN_Option.GetComponent<ButtonBehaviour>();
		buttonBehaviour_GetDiamond = BTN_GetDiamond.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Info = BTN_Info.GetComponent<ButtonBehaviour>();
		buttonBehaviour_NoAds = BTN_NoAds.GetComponent<ButtonBehaviour>();

		// Each button prepares its own resources here, before TouchButton or ReleaseButton is ever
		// called on it.
		buttonBehaviour_Play.PrepareResources();
		buttonBehaviour_Knowledge.PrepareResources();
		buttonBehaviour_Option.PrepareResources();
		buttonBehaviour_GetDiamond.PrepareResources();
		buttonBehaviour_Info.PrepareResources();
		buttonBehaviour_NoAds.PrepareResources();

		COL2_BTN_Play = BTN_Play.GetComponent<Collider2D>();
		COL2_BTN_Knowledge = BTN_Knowledge.GetComponent<Collider2D>();
		COL2_BTN_Option = BTN_Option.GetComponent<Collider2D>();
		COL2_BTN_GetDiamond = BTN_GetDiamond.GetComponent<Collider2D>();
		COL2_BTN_Info = BTN_Info.GetComponent<Collider2D>();
		COL2_BTN_NoAds = BTN_NoAds.GetComponent<Collider2D>();

		RefreshLayer();

		// x = 10 parks the layer away from the origin, which is where every layer in these files
		// is moved when it is shown.
		gameObject.transform.position = new Vector2(10, 0);
	}

	public void RefreshLayer() {
		// The No Ads button is active only while the balance of that virtual good is exactly zero.
		// Any other balance hides it.
		if (Soomla.Store.VirtualGoodsStorage.GetBalance(StoreAsset.VIRTUAL_GOOD_NO_ADS) == 0) {
			BTN_NoAds.SetActive(true);
		} else {
			BTN_NoAds.SetActive(false);
		}
	}

	/// <summary>
	/// Only the four main buttons are toggled. Info and No Ads keep their active state, and No Ads
	/// visibility is handled by RefreshLayer.
	/// </summary>
	public void HideObject() {
		BTN_GetDiamond.SetActive(false);
		BTN_Knowledge.SetActive(false);
		BTN_Option.SetActive(false);
		BTN_Play.SetActive(false);
	}

	public void ShowObject() {
		BTN_GetDiamond.SetActive(true);
		BTN_Knowledge.SetActive(true);
		BTN_Option.SetActive(true);
		BTN_Play.SetActive(true);
	}

	//-----------------------------------------------------------------------------------------------
	private void TouchOnButtons(Vector2 touchPos) {
		// OverlapPoint returns one collider at the point, so each comparison matches only the
		// button whose collider it found. The press frame gives immediate pressed feedback.
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_GetDiamond == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_GetDiamond.TouchButton();
			} if (COL2_BTN_Info == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Info.TouchButton();
			} if (COL2_BTN_Knowledge == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Knowledge.TouchButton();
			} if (COL2_BTN_NoAds == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_NoAds.TouchButton();
			} if (COL2_BTN_Option == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Option.TouchButton();
			} if (COL2_BTN_Play == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Play.TouchButton();
			}
		} 
		// While held, a button looks pressed only as long as the pointer stays over it. Dragging
		// off releases it visually, and it triggers nothing unless the pointer is back over it at
		// release.
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_GetDiamond == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_GetDiamond.TouchButton();
			} else { buttonBehaviour_GetDiamond.ReleaseButton(); }
			if (COL2_BTN_Info == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Info.TouchButton();
			} else { buttonBehaviour_Info.ReleaseButton(); }
			if (COL2_BTN_Knowledge == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Knowledge.TouchButton();
			} else { buttonBehaviour_Knowledge.ReleaseButton(); }
			if (COL2_BTN_NoAds == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_NoAds.TouchButton();
			} else { buttonBehaviour_NoAds.ReleaseButton(); }
			if (COL2_BTN_Option == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Option.TouchButton();
			} else { buttonBehaviour_Option.ReleaseButton(); }
			if (COL2_BTN_Play == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Play.TouchButton();
			} else { buttonBehaviour_Play.ReleaseButton(); }
		} 
		//release
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_GetDiamond.ReleaseButton();
			buttonBehaviour_Info.ReleaseButton();
			buttonBehaviour_Knowledge.ReleaseButton();
			buttonBehaviour_NoAds.ReleaseButton();
			buttonBehaviour_Option.ReleaseButton();
			buttonBehaviour_Play.ReleaseButton();

			if (COL2_BTN_GetDiamond == Physics2D.OverlapPoint(touchPos)) {
				HideObject();
				currentLayer = 1;
				gameController.ShowBannerAd();
				// Unlike Play, this layer stays active in state 1 while the diamond layer is
				// activated at the origin, so the menu resumes only when another layer sets its
				// state back.
				OBJ_Layer_GetDiamond.SetActive(true);
				OBJ_Layer_GetDiamond.transform.position = Vector2.zero;
				layerGetDiamondBehaviour.currentLayer = 2;
				layerGetDiamondBehaviour.backId = 0;
				gameController.ShowDiamond();
			} if (COL2_BTN_Info == Physics2D.OverlapPoint(touchPos)) {
				HideObject();
				currentLayer = 1;
				gameController.ShowBannerAd();
				OBJ_Layer_Info.SetActive(true);
				OBJ_Layer_Info.transform.position = Vector2.zero;
			} if (COL2_BTN_Knowledge == Physics2D.OverlapPoint(touchPos)) {
				HideObject();
				currentLayer = 1;
				// Only the Knowledge path sets adBanner to 1, and it does so before ShowBannerAd
				// runs.
				gameController.adBanner = 1;
				gameController.ShowBannerAd();
				OBJ_Layer_Knowledge.SetActive(true);
				OBJ_Layer_Knowledge.transform.position = Vector2.zero;
				layerKnowledgeBehaviour.currentLayer = 2;
				layerKnowledgeBehaviour.RefreshLayer();
			} if (COL2_BTN_NoAds == Physics2D.OverlapPoint(touchPos)) {
				gameController.BuyNoAds();
			} if (COL2_BTN_Option == Physics2D.OverlapPoint(touchPos)) {
				HideObject();
				currentLayer = 1;
				gameController.ShowBannerAd();
				OBJ_Layer_Option.SetActive(true);
				OBJ_Layer_Option.transform.position = Vector2.zero;
				layerOptionBehaviour.currentLayer = 2;
				layerOptionBehaviour.RefreshLayer();
				gameController.ShowDiamond();
			} if (COL2_BTN_Play == Physics2D.OverlapPoint(touchPos)) {
				// 如果有剩余问题
				if(gameDatas.available_Question.Count > 0) {
					// With questions left, the play layer is reset for non-knowledge play and this
					// menu deactivates itself, so its Update stops entirely instead of idling in
					// state 1.
					gameController.HideBannerAd();
					OBJ_Layer_Play.SetActive(true);
					OBJ_Layer_Play.transform.position = Vector2.zero;
					layerPlayBehaviour.isKnowledge = false;
					layerPlayBehaviour.currentLayer = 2;
					layerPlayBehaviour.ResetLayer();
					gameController.ShowDiamond();
					gameObject.SetActive(false);
				} else {
					// With no questions left, the menu stays active but inert in state 1 while the
					// confirm layer opens with code 8. LayerConfirmBehaviour interprets that code.
					currentLayer = 1;
					OBJ_Layer_Confirm.SetActive(true);
					OBJ_Layer_Confirm.transform.position = Vector2.zero;
					layerConfirmBehaviour.currentLayer = 2;
					layerConfirmBehaviour.RefreshLayer(8);
				}
			}
		}
	}


}
