/*
 * Drives one cell of the puzzle grid. PrepareResources caches components from the game-control and
 * play-layer objects. SetQuestionValue then marks the cell playable, and SetAnswerValue fills it
 * with a letter sprite, updates the play layer's counters and saves it to GameDatas. A tap
 * released over a filled cell clears it again through ResetValue, and the hint, wrong and
 * knowledge calls recolour or reveal the cell. Each frame, Update polls the mouse while the play
 * layer's currentLayer is 0 and counts the animator's status back to 0 after the show, win or fail
 * animation.
 */
using UnityEngine;

public class BoxBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Text;

	/// <summary>
	/// Cached by PrepareResources; Update dereferences layerPlayBehaviour and AMR_Box, so
	/// PrepareResources has to run before the first Update.
	/// </summary>
	private GameController gameController;
	private GameDatas gameDatas;
	private LayerPlayBehaviour layerPlayBehaviour;
	private Collider2D COL2_Box;
	private SpriteRenderer SPR_Box;
	private SpriteRenderer SPR_Text;
	private Animator AMR_Box;
	
	public Sprite SP_Box;
	/// <summary>
	/// Resting scale captured in PrepareResources; VEC2_Touch is 90% of it, so a scale of (1, 1)
	/// shrinks to (0.9, 0.9) while pressed.
	/// </summary>
	private Vector2 VEC2_Normal;
	private Vector2 VEC2_Touch;
	/// <summary>
	/// question_value is the expected letter, lower-cased; answer_value is the placed letter, where
	/// empty and "0" both mean nothing placed and a space marks a blank cell.
	/// </summary>
	public string question_value = string.Empty;
	public string answer_value = string.Empty;
	public int boxId;
	/// <summary>
	/// Id of the letter button that filled this cell, or -1 when none; it is handed to EraserText
	/// when the cell is cleared.
	/// </summary>
	public int buttonId = -1;
	/// <summary>
	/// Only ready cells react to touches or ShowKnowledge; blank (space) cells stay false.
	/// </summary>
	public bool isReady = false;

	private bool isTouch = false;
	/// <summary>
	/// Set by SetBoxHint; a hinted cell cannot be cleared by ResetValue.
	/// </summary>
	private bool isHint = false;
	/// <summary>
	/// Seconds each animator status lasts before Update sets it back to 0; each timer is refilled
	/// only when it runs out.
	/// </summary>
	private float timeShow = 0.5f;
	private float timeWin = 1f;
	private float timeFail = 0.5f;
	
	private void Start () {}
	private void Update () {
		if(layerPlayBehaviour.currentLayer == 0 && isReady) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnBox(touchPos);
		}
		
		// Status values 1, 2 and 3 are set by ActionShow, ActionWin and ActionFail.
		if(AMR_Box.GetInteger("status") == 1) {		// SHOW
			timeShow -= Time.deltaTime;
			if(timeShow <= 0) {
				AMR_Box.SetInteger("status", 0);
				timeShow = 0.5f;
			}
		}
		
		if(AMR_Box.GetInteger("status") == 2) {		// WIN
			timeWin -= Time.deltaTime;
			if(timeWin <= 0) {
				AMR_Box.SetInteger("status", 0);
				timeWin = 1f;
			}
		}
		
		if(AMR_Box.GetInteger("status") == 3) {		// FAIL
			timeFail -= Time.deltaTime;
			if(timeFail <= 0) {
				AMR_Box.SetInteger("status", 0);
				timeFail = 0.5f;
			}
		}
	}

	// FUNCTION
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		COL2_Box = gameObject.GetComponent<Collider2D>();
		SPR_Box = gameObject.GetComponent<SpriteRenderer>();
		SPR_Text = OBJ_Text.GetComponent<SpriteRenderer>();
		AMR_Box = gameObject.GetComponent<Animator>();
		VEC2_Normal = new Vector2(gameObject.transform.localScale.x, gameObject.transform.localScale.y);
		VEC2_Touch = new Vector2(VEC2_Normal.x * 0.9f, VEC2_Normal.y * 0.9f);
	}
	private void TouchOnBox(Vector2 touchPos) {
		if(Input.GetMouseButtonDown(0)) {
			// Pressing down only shrinks and tints the cell when the point is over this collider.
			if(COL2_Box == Physics2D.OverlapPoint(touchPos)) {
				TouchBox();
			}
		}
		// Release always restores scale and colour, but clears the answer only if the pointer is
		// over this cell at release.
		if(Input.GetMouseButtonUp(0)) {
			ReleaseBox();
			if(COL2_Box == Physics2D.OverlapPoint(touchPos)) {
				ResetValue();
			}
		}
	}
	/// <summary>
	/// Returns the cell to an empty, non-interactive state without touching the play layer's
	/// counters or the saved data.
	/// </summary>
	public void ResetBox() {
		isReady = false;
		isHint = false;
		question_value = string.Empty;
		answer_value = string.Empty;
		buttonId = -1;
		SPR_Text.color = Color.white;
		SPR_Text.sprite = null;
		SPR_Box.sprite = null;
	}
	public void TouchBox() {
		if(!isTouch) {
			gameController.SoundButton();
			gameObject.transform.localScale = VEC2_Touch;
			SPR_Box.color = gameController.CLR_Box_Touch;
			isTouch = true;
		}
	}
	public void ReleaseBox() {
		if(isTouch) {
			gameObject.transform.localScale = VEC2_Normal;
			SPR_Box.color = gameController.CLR_Box_Normal;
			isTouch = false;
		}
	}
	public void SetQuestionValue(string str) {
		isReady = true;
		// A single space marks a non-playable gap: it is pre-answered with a space and left
		// unready, so it never gets the box sprite or counts toward questionLength.
		question_value = str.ToLower();
		if(question_value == " ") {
			answer_value = " ";
			isReady = false;
		} else {
			SPR_Box.sprite = SP_Box;
			layerPlayBehaviour.questionLength ++;
		}
	}
	public void SetAnswerValue(string str, int btn_id) {
		// Letters a to z map to SP_Texts 0 to 25, so "K" is lower-cased to "k" and shows
		// SP_Texts[10]; any other value leaves the text sprite as it was.
		answer_value = str.ToLower();
		buttonId = btn_id;
        
		if(answer_value == "a") {
			SPR_Text.sprite = gameController.SP_Texts[0];
		}
		if(answer_value == "b") {
			SPR_Text.sprite = gameController.SP_Texts[1];
		}
		if(answer_value == "c") {
			SPR_Text.sprite = gameController.SP_Texts[2];
		}
		if(answer_value == "d") {
			SPR_Text.sprite = gameController.SP_Texts[3];
		}
		if(answer_value == "e") {
			SPR_Text.sprite = gameController.SP_Texts[4];
		}
		if(answer_value == "f") {
			SPR_Text.sprite = gameController.SP_Texts[5];
		}
		if(answer_value == "g") {
			SPR_Text.sprite = gameController.SP_Texts[6];
		}
		if(answer_value == "h") {
			SPR_Text.sprite = gameController.SP_Texts[7];
		}
		if(answer_value == "i") {
			SPR_Text.sprite = gameController.SP_Texts[8];
		}
		if(answer_value == "j") {
			SPR_Text.sprite = gameController.SP_Texts[9];
		}
		if(answer_value == "k") {
			SPR_Text.sprite = gameController.SP_Texts[10];
		}
		if(answer_value == "l") {
			SPR_Text.sprite = gameController.SP_Texts[11];
		}
		if(answer_value == "m") {
			SPR_Text.sprite = gameController.SP_Texts[12];
		}
		if(answer_value == "n") {
			SPR_Text.sprite = gameController.SP_Texts[13];
		}
		if(answer_value == "o") {
			SPR_Text.sprite = gameController.SP_Texts[14];
		}
		if(answer_value == "p") {
			SPR_Text.sprite = gameController.SP_Texts[15];
		}
		if(answer_value == "q") {
			SPR_Text.sprite = gameController.SP_Texts[16];
		}
		if(answer_value == "r") {
			SPR_Text.sprite = gameController.SP_Texts[17];
		}
		if(answer_value == "s") {
			SPR_Text.sprite = gameController.SP_Texts[18];
		}
		if(answer_value == "t") {
			SPR_Text.sprite = gameController.SP_Texts[19];
		}
		if(answer_value == "u") {
			SPR_Text.sprite = gameController.SP_Texts[20];
		}
		if(answer_value == "v") {
			SPR_Text.sprite = gameController.SP_Texts[21];
		}
		if(answer_value == "w") {
			SPR_Text.sprite = gameController.SP_Texts[22];
		}
		if(answer_value == "x") {
			SPR_Text.sprite = gameController.SP_Texts[23];
		}
		if(answer_value == "y") {
			SPR_Text.sprite = gameController.SP_Texts[24];
		}
		if(answer_value == "z") {
			SPR_Text.sprite = gameController.SP_Texts[25];
		}
        
		// Empty and "0" mean no letter, so they are not counted in answerLength.
		if(answer_value != string.Empty && answer_value != "0") {
			layerPlayBehaviour.answerLength ++;
		}
		// Outside knowledge mode the cell is saved under boxId as "letter,buttonId", e.g. "k,7",
		// and written out at once.
		if(!layerPlayBehaviour.isKnowledge) {
			string str2 = answer_value + "," + buttonId;
			gameDatas.setBoxsValue(boxId, str2);
            
			gameDatas.saveDatas();
		}
	}
	public void SetBoxHint() {
		// The green tint and isHint apply on every call, but the win animation and saved hint flag
		// happen only while getCurrentHint returns 0, so the animation plays once per cell.
		SPR_Text.color = Color.green;
		isHint = true;
		if(gameDatas.getCurrentHint(boxId) == 0) {
			ActionWin();
            
			gameDatas.setCurrentHint(boxId, 1);
			gameDatas.saveDatas();
		}
	}
	public void SetBoxWrong() {
		ActionFail();
		SPR_Text.color = Color.red;
	}
	public void ShowKnowledge(int show) {
		if(isReady) {
			// show 0 covers the cell with SP_Texts[26]; any other value writes the expected letter
			// with button id -1.
			if(show == 0) {
				SPR_Text.sprite = gameController.SP_Texts[26];
			} else {
				SetAnswerValue(question_value, -1);
			}
		}
	}

	// OTHER FUNCTION
	private void ResetValue() {
		// Only a placed, non-hinted answer outside knowledge mode can be cleared.
		if(answer_value != string.Empty && answer_value != "0" && !isHint && !layerPlayBehaviour.isKnowledge) {
			layerPlayBehaviour.answerLength --;
			answer_value = string.Empty;
			// EraserText gets the old buttonId before it is reset to -1, so this call must stay
			// ahead of that assignment.
			layerPlayBehaviour.EraserText(buttonId);
			buttonId = -1;
			SPR_Text.sprite = null;
			SPR_Text.color = Color.white;
			
			// buttonId is already -1 here, so the saved value is always "0,-1".
			string str2 = "0" + "," + buttonId;
			gameDatas.setBoxsValue(boxId, str2);
			
			gameDatas.saveDatas();
		}
	}

	// ANIMATION FUCNTION
	public void ActionShow() {
		// Update counts these statuses back to 0 after 0.5 s, 1 s and 0.5 s respectively.
		AMR_Box.SetInteger("status", 1);
	}
	public void ActionWin() {
		AMR_Box.SetInteger("status", 2);
	}
	public void ActionFail() {
		AMR_Box.SetInteger("status", 3);
	}
}
