/*
 * Drives one country entry on the knowledge screen. ResetButton binds it to a country id and shows
 * that country's flag and rank from GameDatas, or hides it when the id is past
 * layerKnowledgeBehaviour.maxId. While ready and the knowledge layer's currentLayer is 0, Update
 * polls the mouse. A release over the entry switches to the play layer in knowledge mode for that
 * country and deactivates the knowledge layer.
 */
using UnityEngine;

public class ButtonCountryBehaviour : MonoBehaviour {
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Knowledge;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Flag;
	public GameObject OBJ_Rank;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerKnowledgeBehaviour layerKnowledgeBehaviour;
	private LayerPlayBehaviour layerPlayBehaviour;
	private Collider2D COL2_ButtonCountry;
	private SpriteRenderer SPR_Flag;
	private SpriteRenderer SPR_Rank;
	
	public bool isReady = false;
	private bool isTouch = false;
	public int countryId;
	
	private float scale_x;
	private float scale_y;
	
	private void Start () {}
	private void Update () {
		if(isReady && layerKnowledgeBehaviour.currentLayer == 0) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButtons(touchPos);
		}
	}

	// FUNCTION
	public void PrepareResources() {
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerKnowledgeBehaviour = OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		COL2_ButtonCountry = gameObject.GetComponent<Collider2D>();
		SPR_Flag = OBJ_Flag.GetComponent<SpriteRenderer>();
		SPR_Rank = OBJ_Rank.GetComponent<SpriteRenderer>();
	}
	public void ResetButton(int id) {
		countryId = id;
		// Ids above maxId blank the entry and stop its input polling.
		if(countryId <= layerKnowledgeBehaviour.maxId) {
			if(gameDatas.getQuestionStatus(countryId) != 0) {
				SPR_Flag.sprite = gameController.SP_Flags[countryId];
				// Scales the flag to fill 0.9 by 0.6 world units whatever its sprite size; a
				// sprite of 1.8 by 1.2 units gets scale (0.5, 0.5).
				scale_x = (0.9f / gameController.SP_Flags[countryId].bounds.size.x);
				scale_y = (0.6f / gameController.SP_Flags[countryId].bounds.size.y);
				OBJ_Flag.transform.localScale = new Vector2(scale_x, scale_y);
			} else {
				// Status 0 shows a fixed flag sprite at its own scale.
				SPR_Flag.sprite = gameController.SP_Flags[189];
				scale_x = 1;
				scale_y = 1;
				OBJ_Flag.transform.localScale = new Vector2(scale_x, scale_y);
			}
			// Rank sprite by status: 0 gives SP_Ranks[0], 1 gives [1], 2 to 3 give [2], 4 to 5
			// give [3], and 6 and up give [4]; e.g. status 5 shows SP_Ranks[3].
			if(gameDatas.getQuestionStatus(countryId) == 0) {
				SPR_Rank.sprite = gameController.SP_Ranks[0];
			} else if(gameDatas.getQuestionStatus(countryId) == 1) {
				SPR_Rank.sprite = gameController.SP_Ranks[1];
			} else if(gameDatas.getQuestionStatus(countryId) >= 2 && gameDatas.getQuestionStatus(countryId) <= 3) {
				SPR_Rank.sprite = gameController.SP_Ranks[2];
			} else if(gameDatas.getQuestionStatus(countryId) >= 4 && gameDatas.getQuestionStatus(countryId) <= 5) {
				SPR_Rank.sprite = gameController.SP_Ranks[3];
			} else if(gameDatas.getQuestionStatus(countryId) >= 6) {
				SPR_Rank.sprite = gameController.SP_Ranks[4];
			}
			isReady = true;
		} else {
			SPR_Flag.sprite = null;
			SPR_Rank.sprite = null;
			isReady = false;
		}
	}
	private void TouchButton() {
		if(!isTouch) {
			gameController.SoundButton();
			SPR_Flag.color = gameController.CLR_BTN_Touch;
			isTouch = true;
		}
	}
	private void ReleaseButton() {
		if(isTouch) {
			SPR_Flag.color = gameController.CLR_BTN_Normal;
			isTouch = false;
		}
	}
	private void TouchOnButtons(Vector2 touchPos) {
		if(Input.GetMouseButtonDown(0)) {
			if(COL2_ButtonCountry == Physics2D.OverlapPoint(touchPos)) {
				TouchButton();
			}
		}
		// While held, the tint follows the pointer on and off the flag.
		if(Input.GetMouseButton(0)) {
			if(COL2_ButtonCountry == Physics2D.OverlapPoint(touchPos)) {
				TouchButton();
			} else {
				ReleaseButton();
			}
		}
		
		if(Input.GetMouseButtonUp(0)) {
			ReleaseButton();
			if(COL2_ButtonCountry == Physics2D.OverlapPoint(touchPos)) {
				// The play layer is activated, moved to the origin, and set to currentLayer 2 and
				// knowledge mode before ResetLayer and ShowKnowledge run; currentLayer 2 keeps its
				// cells and letter keys from polling input, since they only poll at 0.
				gameController.HideBannerAd();
				OBJ_Layer_Play.SetActive(true);
				OBJ_Layer_Play.transform.position = Vector2.zero;
				layerPlayBehaviour.currentLayer = 2;
				layerPlayBehaviour.isKnowledge = true;
				layerPlayBehaviour.ResetLayer();
				layerPlayBehaviour.ShowKnowledge(countryId);
				OBJ_Layer_Knowledge.SetActive(false);
			}
		}
	}
}
