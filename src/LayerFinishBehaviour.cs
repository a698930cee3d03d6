/*
 * Runs the screen shown after a question is finished: a title sprite chosen from the finished
 * question's status, plus Next, Video and Facebook share buttons. RefreshLayer must be called
 * after PrepareResources and after the play layer has set previousQues. Input is read only while
 * currentLayer is 0. Next hands control to the select layer, and Video hands it to the game
 * controller's rewarded video and freezes this layer.
 */
using UnityEngine;
using Soomla.Store;

public class LayerFinishBehaviour : MonoBehaviour {

	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Layer_Select;
	public GameObject OBJ_Layer_Message;
	public GameObject OBJ_Title;
	public GameObject BTN_Next;
	public GameObject BTN_Video;
	public GameObject BTN_Share_FB;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerSelectBehaviour layerSelectBehaviour;
	private LayerMessageBehaviour layerMessageBehaviour;
	private ButtonBehaviour buttonBehaviour_Next;
	private ButtonBehaviour buttonBehaviour_Video;
	private ButtonBehaviour buttonBehaviour_Share_FB;
	private Collider2D COL2_BTN_Next;
	private Collider2D COL2_BTN_Video;
	private Collider2D COL2_BTN_Share_FB;
	private SpriteRenderer SPR_OBJ_Title;
	private SpriteRenderer SPR_OBJ_Congrate;
	public Sprite[] SP_OBJ_Title;	

	/// <summary>
	/// Set from outside. When true, RefreshLayer hides the video button.
	/// </summary>
	public bool isVideo;
	public int currentLayer;
	private float timeCharge = 0.5f;

	void Start () {
	}

	void Update () {
		if (currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);	
			TouchOnButtons (touchPos);
		}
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
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerSelectBehaviour = OBJ_Layer_Select.GetComponent<LayerSelectBehaviour>();
		layerMessageBehaviour = OBJ_Layer_Message.GetComponent<LayerMessageBehaviour>();
		buttonBehaviour_Next = BTN_Next.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Video = BTN_Video.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Share_FB = BTN_Share_FB.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Next.PrepareResources ();
		buttonBehaviour_Share_FB.PrepareResources();
		buttonBehaviour_Video.PrepareResources();
		COL2_BTN_Next = BTN_Next.GetComponent<Collider2D>();
		COL2_BTN_Video = BTN_Video.GetComponent<Collider2D>();
		COL2_BTN_Share_FB = BTN_Share_FB.GetComponent<Collider2D>();
		SPR_OBJ_Title = OBJ_Title.GetComponent<SpriteRenderer>();
		
		gameObject.transform.position = new Vector2 (10, 0);
	}

	public void RefreshLayer ()
	{
		// The button's visibility is reapplied on every refresh, because isVideo can change
		// between showings.
		if (isVideo) {
			BTN_Video.SetActive(false);
		} else {
			BTN_Video.SetActive(true);		
		}

		// Status 1 uses sprite 0, statuses 2 and 3 use sprite 1, and 4 or more use sprite 2. For
		// example, status 3 gives SP_OBJ_Title[1]. A status of 0 or below matches no branch and
		// keeps the last sprite. SP_OBJ_Title needs at least three entries.
		if (gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) == 1) {
			SPR_OBJ_Title.sprite = SP_OBJ_Title[0];
		} else if (gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) >= 2 &&
		           gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) <= 3) {
			SPR_OBJ_Title.sprite = SP_OBJ_Title[1];
		} else if (gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) >= 4 &&
		           gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) <= 5) {
			SPR_OBJ_Title.sprite = SP_OBJ_Title[2];
		} else if (gameDatas.getQuestionStatus (layerPlayBehaviour.previousQues) >= 6) {
			SPR_OBJ_Title.sprite = SP_OBJ_Title[2];
		}
	}

	private void TouchOnButtons (Vector2 touchPos)
	{
		if (Input.GetMouseButtonDown (0)) {
			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Next.TouchButton ();
			}
			
			if (COL2_BTN_Video == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Video.TouchButton ();
			}
			
			if (COL2_BTN_Share_FB == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Share_FB.TouchButton ();
			}
		}
		
		if (Input.GetMouseButton (0)) {
			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Next.TouchButton ();
			}else{
				buttonBehaviour_Next.ReleaseButton ();
			}

			if (COL2_BTN_Video == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Video.TouchButton ();
			}else{
				buttonBehaviour_Video.ReleaseButton ();
			}
			
			if (COL2_BTN_Share_FB == Physics2D.OverlapPoint(touchPos)){
				buttonBehaviour_Share_FB.TouchButton ();
			}else{
				buttonBehaviour_Share_FB.ReleaseButton ();
			}
		}
		
		if (Input.GetMouseButtonUp (0)) {
			buttonBehaviour_Next.ReleaseButton ();
			buttonBehaviour_Video.ReleaseButton ();
			buttonBehaviour_Share_FB.ReleaseButton ();

			// Each button is tested separately on release, so the action that fires is the one
			// whose collider OverlapPoint returns.
			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)){
				Next();
			}

			if (COL2_BTN_Video == Physics2D.OverlapPoint(touchPos)){
				WatchVideo();
			}
			
			if (COL2_BTN_Share_FB == Physics2D.OverlapPoint(touchPos)){
				ShareFB();
			}
		}
	}

	private void Next ()
	{
		OBJ_Layer_Select.SetActive(true);
		// The select layer is activated before RefreshLayer runs and is then moved to the origin
		// with a cooldown before it accepts touches.
		layerSelectBehaviour.RefreshLayer ();
		OBJ_Layer_Select.transform.position = Vector2.zero;
		layerSelectBehaviour.currentLayer = 2;
		layerPlayBehaviour.HideContent ();
		gameObject.SetActive (false);
	}

	private void WatchVideo ()
	{
		gameController.ShowRewardedVideo ();
		// 1 is neither the input state nor the cooldown, so this layer ignores touches until other
		// code sets currentLayer back.
		currentLayer = 1;
		// Marks this layer as the one the message layer should return to after the video.
		layerMessageBehaviour.backId = 1;
	}

	private void ShareFB ()
	{
		gameController.FBShare ();
	}
}
