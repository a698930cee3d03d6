/*
 * Drives one on-screen letter key. PrepareResources caches components, and SetButtonValueByInt or
 * SetButtonValueByString assigns the letter, saves it in GameDatas under buttonId and shows it. A
 * tap released over the key sends the letter and buttonId to the play layer's WriteNextText.
 * HideButton and ShowButton switch the key off and on by clearing or restoring its sprites and
 * isReady. Update polls input only while the play layer's currentLayer is 0, and returns the show
 * animation to status 0 after half a second.
 */
using UnityEngine;
using System;

public class ButtonCharBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Text;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerPlayBehaviour layerPlayBehaviour;
	private Collider2D COL2_Btn;
	private SpriteRenderer SPR_Btn;
	private SpriteRenderer SPR_Text;
	private Animator AMR_Btn;
	
	public Sprite SP_Btn;
	/// <summary>
	/// Letter index 0 to 25 used to pick SP_Texts, -1 until assigned; str_value holds the same
	/// letter as a lower-case string.
	/// </summary>
	public int value = -1;
	public string str_value = string.Empty;
	public int buttonId;
	/// <summary>
	/// Gates input polling in Update; HideButton clears it, while the setters and ShowButton set
	/// it.
	/// </summary>
	public bool isReady = false;
	private bool isTouch = false;
	
	private Vector2 VEC2_Normal;
	private Vector2 VEC2_Touch;
	
	private float timeShow = 0.5f;
	
	private void Start () {}
	private void Update () {
		if(layerPlayBehaviour.currentLayer == 0 && isReady) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButton(touchPos);
		}
		if(AMR_Btn.GetInteger("status") == 1) {		// SHOW
			timeShow -= Time.deltaTime;
			if(timeShow <= 0) {
				AMR_Btn.SetInteger("status", 0);
				timeShow = 0.5f;
			}
		}
	}
	
	// FUNCTION
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		COL2_Btn = gameObject.GetComponent<Collider2D>();
		SPR_Btn = gameObject.GetComponent<SpriteRenderer>();
		SPR_Text = OBJ_Text.GetComponent<SpriteRenderer>();
		AMR_Btn = gameObject.GetComponent<Animator>();
		VEC2_Normal = new Vector2(gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		// Pressed scale is 90% of the resting scale captured here, e.g. 1.2 becomes 1.08.
		VEC2_Touch = new Vector2(VEC2_Normal.x * 0.9f, VEC2_Normal.y * 0.9f);
	}
	public void TouchButton() {
		if(!isTouch) {
			gameController.SoundButton();
			gameObject.transform.localScale = VEC2_Touch;
			SPR_Btn.color = gameController.CLR_BTN_Touch;
			isTouch = true;
		}
	}
	public void ReleaseButton() {
		if(isTouch) {
			gameObject.transform.localScale = VEC2_Normal;
			SPR_Btn.color = gameController.CLR_BTN_Normal;
			isTouch = false;
		}
	}
	private void TouchOnButton(Vector2 touchPos) {
		if(Input.GetMouseButtonDown(0)) {
			if(COL2_Btn == Physics2D.OverlapPoint(touchPos)) {
				TouchButton();
			}
		}
		// Release always restores the key, but only a release still over this collider writes the
		// letter, so dragging off cancels the input.
		if(Input.GetMouseButtonUp(0)) {
			ReleaseButton();
			if(COL2_Btn == Physics2D.OverlapPoint(touchPos)) {
				layerPlayBehaviour.WriteNextText(str_value, buttonId);
			}
		}
	}
	public void HideButton() {
		// Only isReady and the sprites change; value and str_value are kept, so ShowButton can
		// restore the same letter.
		isReady = false;
		SPR_Btn.sprite = null;
		SPR_Text.sprite = null;
	}
	public void ShowButton() {
		isReady = true;
		SPR_Btn.sprite = SP_Btn;
		// value has to be a valid SP_Texts index here, so a letter must have been set first.
		SPR_Text.sprite = gameController.SP_Texts[value];
	}
	public void SetButtonValueByInt(int id) {
		// Maps 0 to "a" through 25 to "z", e.g. 2 gives "c"; the letter is saved under buttonId
		// before the key is shown with SP_Texts[value].
		value = id;
        
		if(value == 0) {
			str_value = "a";
		}
		if(value == 1) {
			str_value = "b";
		}
		if(value == 2) {
			str_value = "c";
		}
		if(value == 3) {
			str_value = "d";
		}
		if(value == 4) {
			str_value = "e";
		}
		if(value == 5) {
			str_value = "f";
		}
		if(value == 6) {
			str_value = "g";
		}
		if(value == 7) {
			str_value = "h";
		}
		if(value == 8) {
			str_value = "i";
		}
		if(value == 9) {
			str_value = "j";
		}
		if(value == 10) {
			str_value = "k";
		}
		if(value == 11) {
			str_value = "l";
		}
		if(value == 12) {
			str_value = "m";
		}
		if(value == 13) {
			str_value = "n";
		}
		if(value == 14) {
			str_value = "o";
		}
		if(value == 15) {
			str_value = "p";
		}
		if(value == 16) {
			str_value = "q";
		}
		if(value == 17) {
			str_value = "r";
		}
		if(value == 18) {
			str_value = "s";
		}
		if(value == 19) {
			str_value = "t";
		}
		if(value == 20) {
			str_value = "u";
		}
		if(value == 21) {
			str_value = "v";
		}
		if(value == 22) {
			str_value = "w";
		}
		if(value == 23) {
			str_value = "x";
		}
		if(value == 24) {
			str_value = "y";
		}
		if(value == 25) {
			str_value = "z";
		}
        
		gameDatas.setButtonsValue(buttonId, str_value);
		
		gameDatas.saveDatas();
        
		isReady = true;
		SPR_Btn.sprite = SP_Btn;
		SPR_Text.sprite = gameController.SP_Texts[value];
	}
	public void SetButtonValueByString(string str) {
		// Inverse of SetButtonValueByInt: the string is lower-cased, so "C" becomes "c" and value
		// 2; a string outside a to z leaves value unchanged.
		str_value = str.ToLower();
        
		if(str_value == "a") {
			value = 0;
		}
		if(str_value == "b") {
			value = 1;
		}
		if(str_value == "c") {
			value = 2;
		}
		if(str_value == "d") {
			value = 3;
		}
		if(str_value == "e") {
			value = 4;
		}
		if(str_value == "f") {
			value = 5;
		}
		if(str_value == "g") {
			value = 6;
		}
		if(str_value == "h") {
			value = 7;
		}
		if(str_value == "i") {
			value = 8;
		}
		if(str_value == "j") {
			value = 9;
		}
		if(str_value == "k") {
			value = 10;
		}
		if(str_value == "l") {
			value = 11;
		}
		if(str_value == "m") {
			value = 12;
		}
		if(str_value == "n") {
			value = 13;
		}
		if(str_value == "o") {
			value = 14;
		}
		if(str_value == "p") {
			value = 15;
		}
		if(str_value == "q") {
			value = 16;
		}
		if(str_value == "r") {
			value = 17;
		}
		if(str_value == "s") {
			value = 18;
		}
		if(str_value == "t") {
			value = 19;
		}
		if(str_value == "u") {
			value = 20;
		}
		if(str_value == "v") {
			value = 21;
		}
		if(str_value == "w") {
			value = 22;
		}
		if(str_value == "x") {
			value = 23;
		}
		if(str_value == "y") {
			value = 24;
		}
		if(str_value == "z") {
			value = 25;
		}
        
		// Each call saves the whole GameDatas state right away, before the sprites update.
		gameDatas.setButtonsValue(buttonId, str_value);
		
		gameDatas.saveDatas();
        
		isReady = true;
		SPR_Btn.sprite = SP_Btn;
		SPR_Text.sprite = gameController.SP_Texts[value];
	}

	// ANIMATION FUCNTION
	public void ActionShow() {
		// Update resets status 1 to 0 once timeShow reaches zero.
		AMR_Btn.SetInteger("status", 1);
	}
}
