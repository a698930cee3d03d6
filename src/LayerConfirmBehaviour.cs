/*
 * Drives one reusable confirmation dialog whose message and actions depend on layerId.
 * RefreshLayer sets layerId and the text, and the Ok and Close handlers read layerId on release.
 * For diamond actions, Ok checks the balance in the Soomla VirtualCurrencyStorage. If it is short,
 * the same dialog switches to id 5 and records the caller in layerDiamondBackId, so later Ok and
 * Close return to the right screen. currentLayer gates input the same way as the other layers: 0
 * reads touches and 2 waits half a second first. PrepareResources must run before any input is
 * read.
 */
using UnityEngine;
using Soomla.Store;

public class LayerConfirmBehaviour : MonoBehaviour {

	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Layer_Select;
	public GameObject OBJ_Layer_GetDiamond;
	public GameObject OBJ_Layer_Option;
	public GameObject OBJ_Layer_Knowledge;
	public GameObject BTN_Close;
	public GameObject BTN_Ok;
	public GUIText TXT_Confirm;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerSelectBehaviour layerSelectBehaviour;
	private LayerGetDiamondBehaviour layerGetDiamondBehaviour;
	private LayerOptionBehaviour layerOptionBehaviour;
	private LayerKnowledgeBehaviour layerKnowledgeBehaviour;	
	private ButtonBehaviour buttonBehaviour_Close;
	private ButtonBehaviour buttonBehaviour_Ok;
	private Collider2D COL2_BTN_Close;
	private Collider2D COL2_BTN_Ok;

	/// <summary>
	/// Selects both the text in RefreshLayer and the branch taken in SayOk and SayClose.
	/// </summary>
	public int layerId;
	/// <summary>
	/// Read only for id 9. It must be set before RefreshLayer(9) and is passed to
	/// DefineNextQuestion when Ok is pressed. Values 1 to 5 map to Africa, America, Asia, Europe
	/// and Oceania.
	/// </summary>
	public int continent;
	public int currentLayer;
	/// <summary>
	/// Set when a diamond action finds the balance too low: 1 means the play screen asked and 2
	/// means the select screen asked. It is passed on to the diamond layer as its backId.
	/// </summary>
	private int layerDiamondBackId;
	private float timeCharge = 0.5f;

	void Start () {
	}

	void Update () {
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);	
			TouchOnButtons (touchPos);
		}
		// The same half-second cooldown as the other layers, so touches stop being read for a
		// moment after control arrives.
		if (currentLayer == 2) {
			timeCharge -= Time.deltaTime;
			if(timeCharge <= 0.0f){
				currentLayer = 0;
				timeCharge = 0.5f;
			}
		}
	}

	public void PrepareResources ()
	{
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent <LayerMenuBehaviour>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerSelectBehaviour = OBJ_Layer_Select.GetComponent<LayerSelectBehaviour>();
		layerGetDiamondBehaviour = OBJ_Layer_GetDiamond.GetComponent<LayerGetDiamondBehaviour>();
		layerOptionBehaviour = OBJ_Layer_Option.GetComponent<LayerOptionBehaviour>();
		layerKnowledgeBehaviour = OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>();	
		buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Ok = BTN_Ok.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Close.PrepareResources ();
		buttonBehaviour_Ok.PrepareResources ();
		COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();
		COL2_BTN_Ok = BTN_Ok.GetComponent<Collider2D>();
		
		// Parks the dialog off the origin at x = 10.
		gameObject.transform.position = new Vector2 (10, 0);
	}

	/// <summary>
	/// Only sets text and layerId. For id 9 with a continent outside 1 to 5, the previous text
	/// stays on screen.
	/// </summary>
	public void RefreshLayer (int id)
	{
		layerId = id;
		if (layerId == 0) {
			TXT_Confirm.text = "Use 1 diamond to show the Flag?";
		}
		if (layerId == 1) {
			TXT_Confirm.text = "Use 1 diamond to show the next text?";
		}
		if (layerId == 2) {
			TXT_Confirm.text = "Use 1 diamond to show the wrong text?";
		}
		if (layerId == 3) {
			TXT_Confirm.text = "Ask your friend on Facebook";
		}
		if (layerId == 4) {
			TXT_Confirm.text = "Use 1 diamond to skip this Country?\nYour current text will be lost";
		}
		if (layerId == 5) {
			TXT_Confirm.text = "Not enough Diamond. Get more?";
		}
		if (layerId == 6) {
			TXT_Confirm.text = "Press Ok and re-open the game.\nYour progress will be lost.\nOnly keep your Diamond.";
		}
		if (layerId == 7) {
			TXT_Confirm.text = "Share your Goal.";
		}
		if (layerId == 8) {
			TXT_Confirm.text = "Wow!! You completed this game!\nTry another challenge?";
		}
		if (layerId == 9) {
			if(continent == 1){
				TXT_Confirm.text = "Use 1 Diamond to choose country\nin Africa?";
			}else if(continent == 2){
				TXT_Confirm.text = "Use 1 Diamond to choose country\nin America?";
			}else if(continent == 3){
				TXT_Confirm.text = "Use 1 Diamond to choose country\nin Asia?";
			}else if(continent == 4){
				TXT_Confirm.text = "Use 1 Diamond to choose country\nin Europe?";
			}else if(continent == 5){
				TXT_Confirm.text = "Use 1 Diamond to choose country\nin Oceania?";
			}
		}
		if (layerId == 10) {
			TXT_Confirm.text = "You really want to quit?";
		}
	}

	/// <summary>
	/// Press highlights a button, and holding it tracks whether the pointer is still over it. The
	/// action fires only on a release over the collider, with both buttons checked independently.
	/// </summary>
	private void TouchOnButtons (Vector2 touchPos)
	{
		if (Input.GetMouseButtonDown (0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Close.TouchButton ();
			}

			if (COL2_BTN_Ok == Physics2D.OverlapPoint (touchPos)) {
				buttonBehaviour_Ok.TouchButton ();
			}
		}
		
		if (Input.GetMouseButton (0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Close.TouchButton ();
			}else{
				buttonBehaviour_Close.ReleaseButton ();
			}

			if (COL2_BTN_Ok == Physics2D.OverlapPoint (touchPos)) {
				buttonBehaviour_Ok.TouchButton ();
			} else {
				buttonBehaviour_Ok.ReleaseButton ();
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			buttonBehaviour_Close.ReleaseButton ();
			buttonBehaviour_Ok.ReleaseButton ();
			
			// SayClose already deactivates the object. This call repeats that after SayClose
			// returns.
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)){
				SayClose();
				gameObject.SetActive(false);
			}

			if (COL2_BTN_Ok == Physics2D.OverlapPoint (touchPos)) {
				SayOk();
			}
		}
	}

	private void SayClose ()
	{
		// Every id not handled by name below returns to the play screen; 5 returns to the screen
		// that asked for diamonds, as the diamond screen's Close does.
		if (layerId != 5 && layerId != 6 && layerId != 7 && layerId != 8 && layerId != 9 && layerId != 10 && layerId != 11) {
			layerPlayBehaviour.currentLayer = 2;
			layerPlayBehaviour.ShowObject ();
		}

		// When diamonds were requested from the select screen, control goes back there instead of
		// to play.
		if (layerId == 5 && layerDiamondBackId != 2) {
			layerPlayBehaviour.currentLayer = 2;
			layerPlayBehaviour.ShowObject ();
		}

		if (layerId == 6) {
			layerOptionBehaviour.currentLayer = 2;
		}

		if (layerId == 7) {
			layerKnowledgeBehaviour.currentLayer = 2;
			layerKnowledgeBehaviour.ShowTexts ();
		}

		if (layerId == 9 || (layerId == 5 && layerDiamondBackId == 2)) {
			layerSelectBehaviour.currentLayer = 2;
			layerSelectBehaviour.ShowObject ();
		}

		// Ids 8, 10 and 11 only re-arm the menu's cooldown, because the menu was never hidden.
		if (layerId == 8 || layerId == 10 || layerId == 11) {
			layerMenuBehaviour.currentLayer = 2;
		}

		// Close always hides the banner ad, whichever screen gets control back.
		gameController.HideBannerAd ();
		gameObject.SetActive (false);
	}

	private void SayOk ()
	{
		if (layerId == 0) {
			// Each diamond action needs a balance of at least 1. Ids 0, 1 and 2 do not change the
			// balance here, while id 4 removes one itself through UpdateDiamond.
			if (VirtualCurrencyStorage.GetBalance (StoreAsset.CURRENCY_DIAMOND) >= 1) {
				layerPlayBehaviour.UnlockProgress();
				layerPlayBehaviour.currentLayer = 2;
				layerPlayBehaviour.ShowObject ();
				gameObject.SetActive (false);
			} else {
				// Leaves the dialog open and turns it into the "get more" prompt. A second Ok then
				// goes to the id 5 branch.
				RefreshLayer(5);
				layerDiamondBackId = 1;
			}
		}
		
		else if (layerId == 1) {
			if (VirtualCurrencyStorage.GetBalance (StoreAsset.CURRENCY_DIAMOND) >= 1) {
				layerPlayBehaviour.HintNextText ();
				layerPlayBehaviour.currentLayer = 2;
				layerPlayBehaviour.ShowObject ();
				gameObject.SetActive (false);
			} else {
				RefreshLayer(5);
				layerDiamondBackId = 1;
			}
		}
		
		else if (layerId == 2) {
			if (VirtualCurrencyStorage.GetBalance (StoreAsset.CURRENCY_DIAMOND) >= 1) {
				layerPlayBehaviour.FindWrong ();
				layerPlayBehaviour.currentLayer = 2;
				layerPlayBehaviour.ShowObject ();
				gameObject.SetActive (false);
			} else {
				RefreshLayer(5);
				layerDiamondBackId = 1;
			}
		}
		
		else if (layerId == 4) {
			if (VirtualCurrencyStorage.GetBalance (StoreAsset.CURRENCY_DIAMOND) >= 1) {
				// Setting the question to -1 and saving before the diamond is spent means the
				// skipped country's progress is written immediately.
				gameDatas.setCurrentQuestion(-1);
				gameDatas.saveDatas ();
				gameController.UpdateDiamond(-1);
				gameController.ShowBannerAd();
				OBJ_Layer_Select.SetActive(true);
				OBJ_Layer_Select.transform.position = Vector2.zero;
				// 1 makes the play layer ignore input while the select layer is shown at the
				// origin and starts its own cooldown.
				layerPlayBehaviour.currentLayer = 1;
				layerPlayBehaviour.HideBoxs ();
				layerSelectBehaviour.currentLayer = 2;
				layerSelectBehaviour.RefreshLayer ();
				gameObject.SetActive (false);
			} else {
				RefreshLayer(5);
				layerDiamondBackId = 1;
			}
		}
		
		else if (layerId == 5) {
			// The select screen is hidden only when it was the caller. Otherwise the play layer is
			// already behind the diamond screen.
			if(layerDiamondBackId == 2){
				OBJ_Layer_Select.SetActive(false);
			}
			gameController.ShowBannerAd();
			layerPlayBehaviour.HideBoxs ();
			OBJ_Layer_GetDiamond.SetActive(true);
			OBJ_Layer_GetDiamond.transform.position = Vector2.zero;
			// Tells the diamond layer where to return, using the same 1 or 2 codes.
			layerGetDiamondBehaviour.backId = layerDiamondBackId;
			layerGetDiamondBehaviour.currentLayer = 2;
			gameObject.SetActive(false);
		}
		
		else if (layerId == 6) {
			// DeleteAll runs first, so the first-run flag written next survives, and Save makes it
			// durable before the app quits.
			PlayerPrefs.DeleteAll();
			gameDatas.setFirst(1);
			PlayerPrefs.Save();
			Application.Quit();
		}

		else if (layerId == 8) {
			layerMenuBehaviour.currentLayer = 2;
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");
			gameObject.SetActive(false);
		}

		else if (layerId == 9) {
			// Starts a question in the chosen continent. The select layer gets currentLayer 0 and
			// is then deactivated, so it is ready when it is next shown.
			if (VirtualCurrencyStorage.GetBalance (StoreAsset.CURRENCY_DIAMOND) >= 1) {
				gameController.HideBannerAd();
				OBJ_Layer_Play.SetActive(true);
				layerPlayBehaviour.ShowBoxs();
				layerPlayBehaviour.ShowObject();
				layerPlayBehaviour.DefineNextQuestion(continent);
				layerPlayBehaviour.currentLayer = 2;
				layerSelectBehaviour.currentLayer = 0;
				layerSelectBehaviour.ShowObject();
				OBJ_Layer_Select.SetActive(false);
				gameObject.SetActive(false);
			}else{
				RefreshLayer(5);
				// Code 2 makes a later Close or Ok send the player back to the select screen.
				layerDiamondBackId = 2;
			}	
		}

		else if (layerId == 10) {
			Application.Quit();
		}

		else if (layerId == 11) {
			// Grants the reward currency through Soomla, marks the first run as done, and opens
			// the download link.
			StoreAsset.CURRENCY_REWARD_10_DIAMOND.Give ();
			gameDatas.setFirst(1);
			layerMenuBehaviour.currentLayer = 2;
			Application.OpenURL("https://download.example/app");
			gameObject.SetActive(false);
		}
	}
}
