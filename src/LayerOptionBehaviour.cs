/*
 * Runs the options layer. In state 0 it hit-tests six buttons against the pointer, shows pressed
 * feedback while held and acts on release. Close hands state 2 back to the menu and moves this
 * layer to x = 10. Sound toggles and saves the sound flag, Facebook logs in or out, Reset opens
 * the confirm layer, and Rate and More open external pages. RefreshLayer starts a coroutine that
 * requests the Facebook profile picture, and its callback sets the avatar and Facebook button
 * sprites.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections;

public class LayerOptionBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu, OBJ_Layer_Confirm;
	public GameObject BTN_Close, BTN_Sound, BTN_ResetGame, BTN_Rate, BTN_More, BTN_Facebook;
	public GameObject OBJ_User_FB;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerConfirmBehaviour layerConfirmBehaviour;
	private ButtonBehaviour buttonBehaviour_Close, buttonBehaviour_Sound, buttonBehaviour_ResetGame, buttonBehaviour_Rate, 
	buttonBehaviour_More, buttonBehaviour_Facebook;
	private Collider2D COL2_BTN_Close, COL2_BTN_Sound, COL2_BTN_ResetGame, COL2_BTN_Rate, COL2_BTN_More, COL2_BTN_Facebook;

	private SpriteRenderer SPR_BTN_Sound, SPR_BTN_Facebook, SPR_BTN_Twitter, SPR_OBJ_User_FB;
	public Sprite[] SP_BTN_Sound, SP_BTN_Facebook;
	public Sprite SP_OBJ_User_FB;

	/// <summary>
	/// Same states as the menu: 0 reads input, 2 waits timeCharge seconds and then becomes 0, and 1
	/// ignores input while the confirm layer is open.
	/// </summary>
	public int currentLayer; //0: show, 1: active, 2: hide
	float timeCharge = 0.5f;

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
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
		layerConfirmBehaviour = OBJ_Layer_Confirm.GetComponent<LayerConfirmBehaviour>();

		buttonBehaviour_Close = BTN_Close.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Sound = BTN_Sound.GetComponent<ButtonBehaviour>();
		buttonBehaviour_ResetGame = BTN_ResetGame.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Rate = BTN_Rate.GetComponent<ButtonBehaviour>();
		buttonBehaviour_More = BTN_More.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Facebook = BTN_Facebook.GetComponent<ButtonBehaviour>();

		buttonBehaviour_Close.PrepareResources();
		buttonBehaviour_Facebook.PrepareResources();
		buttonBehaviour_ResetGame.PrepareResources();
		buttonBehaviour_Rate.PrepareResources();
		buttonBehaviour_More.PrepareResources();
		buttonBehaviour_Sound.PrepareResources();

		COL2_BTN_Close = BTN_Close.GetComponent<Collider2D>();
		COL2_BTN_Sound = BTN_Sound.GetComponent<Collider2D>();
		COL2_BTN_ResetGame = BTN_ResetGame.GetComponent<Collider2D>();
		COL2_BTN_Rate = BTN_Rate.GetComponent<Collider2D>();
		COL2_BTN_More = BTN_More.GetComponent<Collider2D>();
		COL2_BTN_Facebook = BTN_Facebook.GetComponent<Collider2D>();

		SPR_BTN_Sound = BTN_Sound.GetComponent<SpriteRenderer>();
		// getSound is used directly as an index into SP_BTN_Sound, so it must be 0 or 1, with both
		// sprites assigned.
		SPR_BTN_Sound.sprite = SP_BTN_Sound[gameDatas.getSound()];

		SPR_BTN_Facebook = BTN_Facebook.GetComponent<SpriteRenderer>();
		SPR_OBJ_User_FB = OBJ_User_FB.GetComponent<SpriteRenderer>();

		// Parked at x = 10 until the menu moves it to the origin. Close parks it here again.
		gameObject.transform.position = new Vector2(10, 0);
	}

	public void RefreshLayer() {
		StartCoroutine(GetPicture());
	}

	//-----------------------------------------------------------------------------------------------
	public IEnumerator GetPicture() {
		// Waiting for the end of the frame delays the Graph API request until the frame in which
		// RefreshLayer was called has finished.
		yield return new WaitForEndOfFrame();
		
		//Function to get mine texture
		FB.API("/me/picture", HttpMethod.GET, ProfilePhotoCallback);
	}
	
	private void ProfilePhotoCallback(IGraphResult result) {
		// Login is checked when the response arrives, not when the request was sent. When logged
		// out, the default avatar and the index-0 button sprite are shown whatever the result
		// holds.
		if(FB.IsLoggedIn) {
			if (string.IsNullOrEmpty(result.Error) && result.Texture!=null) {
				//make a sprite object
				Sprite sprite = Sprite.Create(result.Texture,new Rect(0, 0, 50, 50),new Vector2(0.5f,0.5f));
				SPR_OBJ_User_FB.sprite = sprite;
				
				// Index 1 is the logged-in button sprite. If the request fails while logged in,
				// both sprites keep their current images.
				SPR_BTN_Facebook.sprite = SP_BTN_Facebook[1];
			}
		} else {
			SPR_OBJ_User_FB.sprite = SP_OBJ_User_FB;
			SPR_BTN_Facebook.sprite = SP_BTN_Facebook[0];
		}
	}
	
	//-----------------------------------------------------------------------------------------------
	private void TouchOnButtons(Vector2 touchPos) {
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			} if (COL2_BTN_Facebook == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Facebook.TouchButton();
			} if (COL2_BTN_ResetGame == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_ResetGame.TouchButton();
			} if (COL2_BTN_Rate == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Rate.TouchButton();
			} if (COL2_BTN_More == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_More.TouchButton();
			} if (COL2_BTN_Sound == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Sound.TouchButton();
			}
		} 
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Close.TouchButton();
			} else { buttonBehaviour_Close.ReleaseButton(); }
			if (COL2_BTN_Facebook == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Facebook.TouchButton();
			} else { buttonBehaviour_Facebook.ReleaseButton(); }
			if (COL2_BTN_ResetGame == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_ResetGame.TouchButton();
			} else { buttonBehaviour_ResetGame.ReleaseButton(); }
			if (COL2_BTN_Rate == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Rate.TouchButton();
			} else { buttonBehaviour_Rate.ReleaseButton(); }
			if (COL2_BTN_More == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_More.TouchButton();
			} else { buttonBehaviour_More.ReleaseButton(); }
			if (COL2_BTN_Sound == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Sound.TouchButton();
				// While Sound is held, the icon previews the toggled state: a stored 0 shows
				// sprite 1 and a stored 1 shows sprite 0. Dragging off shows the sprite for the
				// stored value again.
				if (gameDatas.getSound() == 0) {
					SPR_BTN_Sound.sprite = SP_BTN_Sound[1];
				} else {
					SPR_BTN_Sound.sprite = SP_BTN_Sound[0];
				}
			} else {
				buttonBehaviour_Sound.ReleaseButton();
				SPR_BTN_Sound.sprite = SP_BTN_Sound[gameDatas.getSound()];
			}
		} 
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_Close.ReleaseButton();
			buttonBehaviour_Facebook.ReleaseButton();
			buttonBehaviour_ResetGame.ReleaseButton();
			buttonBehaviour_More.ReleaseButton();
			buttonBehaviour_Rate.ReleaseButton();
			buttonBehaviour_Sound.ReleaseButton();
			
			// Close sets the menu to state 2, shows its buttons again, hides the banner and
			// diamond display, and moves this layer to x = 10 without deactivating it.
			if (COL2_BTN_Close == Physics2D.OverlapPoint(touchPos)) {
				layerMenuBehaviour.currentLayer = 2;
				layerMenuBehaviour.ShowObject();
				gameController.HideBannerAd();
				gameController.HideDiamond();
				gameObject.transform.position = new Vector2(10, 0);
			} if (COL2_BTN_Facebook == Physics2D.OverlapPoint(touchPos)) {
				// Login is left to the controller, and the button turns to the logged-in sprite
				// only through ProfilePhotoCallback. Logout switches it to index 0 at once.
				if (!FB.IsLoggedIn) {
					gameController.FBLogin();
				} else { 
					gameController.FBLogout();
					SPR_BTN_Facebook.sprite = SP_BTN_Facebook[0];
				}
			} if (COL2_BTN_ResetGame == Physics2D.OverlapPoint(touchPos)) {
				// This layer goes inert in state 1 while the confirm layer opens with code 6,
				// which LayerConfirmBehaviour interprets.
				currentLayer = 1;
				OBJ_Layer_Confirm.SetActive(true);
				OBJ_Layer_Confirm.transform.position = Vector2.zero;
				layerConfirmBehaviour.currentLayer = 2;
				layerConfirmBehaviour.RefreshLayer(6);
			} if (COL2_BTN_Rate == Physics2D.OverlapPoint(touchPos)) {
				// Rate and More each open a fixed external page through Application.OpenURL.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.countriesquiz");
			} if (COL2_BTN_More == Physics2D.OverlapPoint(touchPos)) {
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
			} if (COL2_BTN_Sound == Physics2D.OverlapPoint(touchPos)) {
				// Flips the stored value between 0 and 1 and saves it at once. The icon is then
				// taken from the saved value, and the controller applies the new sound setting.
				if (gameDatas.getSound() == 0) {
					gameDatas.setSound(1);
				} else {
					gameDatas.setSound(0);
				}
				gameDatas.saveDatas();
				SPR_BTN_Sound.sprite = SP_BTN_Sound[gameDatas.getSound()];
				gameController.DefineSound();
			}
		}
	}


}
