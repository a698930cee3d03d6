/*
 * Runs a selection screen with six buttons: a random option and five continent buttons, each with
 * its own list in GameDatas. Update acts on `currentLayer`: at 0 it hit-tests the pointer against
 * each button's Collider2D, at 1 it does nothing, and at 2 it counts down 0.5 seconds before going
 * back to 0. Pressing or holding a button with a non-empty list shows it pressed through
 * ButtonBehaviour. Releasing over such a button calls SelectDone, which either starts the play
 * layer or opens the confirm layer. PrepareResources must run before input is read or RefreshLayer
 * is called, since every cached field is filled there.
 */
using UnityEngine;

public class LayerSelectBehaviour : MonoBehaviour
{
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Play;
	public GameObject OBJ_Layer_Confirm;
	public GameObject BTN_Random, BTN_Afr, BTN_Ame, BTN_Asi, BTN_Eur, BTN_Oce;

	private GameController gameController;
	private GameDatas gameDatas;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerConfirmBehaviour layerConfirmBehaviour;
	private ButtonBehaviour buttonBehaviour_Random, buttonBehaviour_Afr, buttonBehaviour_Ame,
		buttonBehaviour_Asi, buttonBehaviour_Eur, buttonBehaviour_Oce;
	private Collider2D COL2_BTN_Random, COL2_BTN_Afr, COL2_BTN_Ame, COL2_BTN_Asi, COL2_BTN_Eur, COL2_BTN_Oce;
	private SpriteRenderer SPR_BTN_Afr, SPR_BTN_Ame, SPR_BTN_Asi, SPR_BTN_Eur, SPR_BTN_Oce;
	/// <summary>
	/// Tint for buttons whose list is empty; its alpha of 154 also makes them partly transparent.
	/// </summary>
	private Color32 offColor = new Color32(154, 154, 154, 154);
	/// <summary>
	/// Seconds left in state 2; it is reset to 0.5 each time it runs out, so every later cooldown
	/// lasts the full time.
	/// </summary>
	private float timeCharge = 0.5f;
	/// <summary>
	/// 0 reads input, 1 waits while the confirm layer is open, and 2 is the cooldown handled in
	/// Update.
	/// </summary>
	public int currentLayer;

	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		if(currentLayer == 0)
		{
			// The Vector3 from ScreenToWorldPoint loses its z on assignment, so OverlapPoint tests
			// only the XY plane.
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			TouchOnButtons(touchPos);
		}
		if(currentLayer == 2)	// after select
		{
			// At 60 frames per second, deltaTime is about 0.0167, so the cooldown lasts about 30
			// frames.
			timeCharge -= Time.deltaTime;
			
			if(timeCharge <= 0.0f)
			{
				currentLayer = 0;
				timeCharge = 0.5f;
			}
		}
	}

	/// <summary>
	/// Caches components from the linked objects, then places this layer at (10, 0), away from the
	/// origin where SelectDone puts the confirm layer.
	/// </summary>
	public void PrepareResources()
	{
		gameController = OBJ_GameControl.GetComponent<GameController>();
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerConfirmBehaviour = OBJ_Layer_Confirm.GetComponent<LayerConfirmBehaviour>();
		buttonBehaviour_Random = BTN_Random.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Afr = BTN_Afr.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Ame = BTN_Ame.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Asi = BTN_Asi.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Eur = BTN_Eur.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Oce = BTN_Oce.GetComponent<ButtonBehaviour>();

		buttonBehaviour_Afr.PrepareResources();
		buttonBehaviour_Ame.PrepareResources();
		buttonBehaviour_Asi.PrepareResources();
		buttonBehaviour_Eur.PrepareResources();
		buttonBehaviour_Oce.PrepareResources();
		buttonBehaviour_Random.PrepareResources();

		COL2_BTN_Random = BTN_Random.GetComponent<Collider2D>();
		COL2_BTN_Afr = BTN_Afr.GetComponent<Collider2D>();
		COL2_BTN_Ame = BTN_Ame.GetComponent<Collider2D>();
		COL2_BTN_Asi = BTN_Asi.GetComponent<Collider2D>();
		COL2_BTN_Eur = BTN_Eur.GetComponent<Collider2D>();
		COL2_BTN_Oce = BTN_Oce.GetComponent<Collider2D>();

		SPR_BTN_Afr = BTN_Afr.GetComponent<SpriteRenderer>();
		SPR_BTN_Ame = BTN_Ame.GetComponent<SpriteRenderer>();
		SPR_BTN_Asi = BTN_Asi.GetComponent<SpriteRenderer>();
		SPR_BTN_Eur = BTN_Eur.GetComponent<SpriteRenderer>();
		SPR_BTN_Oce = BTN_Oce.GetComponent<SpriteRenderer>();

		gameObject.transform.position = new Vector2(10.0f, 0.0f);
	}

	/// <summary>
	/// Sets the play layer to state 1 and greys out continent buttons whose list is empty. Those
	/// buttons also stay unpressable in TouchButtons.
	/// </summary>
	public void RefreshLayer()
	{
		gameController.ShowBannerAd();

		layerPlayBehaviour.currentLayer = 1;

		if(gameDatas.available_Afr.Count == 0)	SPR_BTN_Afr.color = offColor;
		if(gameDatas.available_Ame.Count == 0)	SPR_BTN_Ame.color = offColor;
		if(gameDatas.available_Asi.Count == 0)	SPR_BTN_Asi.color = offColor;
		if(gameDatas.available_Eur.Count == 0)	SPR_BTN_Eur.color = offColor;
		if(gameDatas.available_Oce.Count == 0)	SPR_BTN_Oce.color = offColor;
	}

	////////////////////////////////////////	basics
	void TouchOnButtons(Vector2 touchPos)
	{
		// In the frame a press begins, GetMouseButton is also true, so the matching TouchButton
		// can run twice in that frame.
		if(Input.GetMouseButtonDown(0))
		{
			if(COL2_BTN_Afr == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Afr.Count > 0)
				buttonBehaviour_Afr.TouchButton();
			if(COL2_BTN_Ame == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Ame.Count > 0)
				buttonBehaviour_Ame.TouchButton();
			if(COL2_BTN_Asi == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Asi.Count > 0)
				buttonBehaviour_Asi.TouchButton();
			if(COL2_BTN_Eur == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Eur.Count > 0)
				buttonBehaviour_Eur.TouchButton();
			if(COL2_BTN_Oce == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Oce.Count > 0)
				buttonBehaviour_Oce.TouchButton();
			if(COL2_BTN_Random == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Question.Count > 0)
				buttonBehaviour_Random.TouchButton();
		}
		
		// While held, sliding off a button releases it and sliding back presses it again. A button
		// with an empty list is still released but never pressed.
		if(Input.GetMouseButton(0))
		{
			if(COL2_BTN_Afr == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Afr.Count > 0)
					buttonBehaviour_Afr.TouchButton();
			}
			else
				buttonBehaviour_Afr.ReleaseButton();

			if(COL2_BTN_Ame == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Ame.Count > 0)
					buttonBehaviour_Ame.TouchButton();
			}
			else
				buttonBehaviour_Ame.ReleaseButton();

			if(COL2_BTN_Asi == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Asi.Count > 0)
					buttonBehaviour_Asi.TouchButton();
			}
			else
				buttonBehaviour_Asi.ReleaseButton();

			if(COL2_BTN_Eur == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Eur.Count > 0)
					buttonBehaviour_Eur.TouchButton();
			}
			else
				buttonBehaviour_Eur.ReleaseButton();

			if(COL2_BTN_Oce == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Oce.Count > 0)
					buttonBehaviour_Oce.TouchButton();
			}
			else
				buttonBehaviour_Oce.ReleaseButton();

			if(COL2_BTN_Random == Physics2D.OverlapPoint(touchPos))
			{
				if(gameDatas.available_Question.Count > 0)
					buttonBehaviour_Random.TouchButton();
			}
			else
				buttonBehaviour_Random.ReleaseButton();
		}
		
		// Every button is released first so none stays pressed. The button under the pointer then
		// picks a choice: Africa 1, America 2, Asia 3, Europe 4, Oceania 5, Random 0 (gated on
		// available_Question).
		if(Input.GetMouseButtonUp(0))
		{
			buttonBehaviour_Afr.ReleaseButton();
			buttonBehaviour_Ame.ReleaseButton();
			buttonBehaviour_Asi.ReleaseButton();
			buttonBehaviour_Eur.ReleaseButton();
			buttonBehaviour_Oce.ReleaseButton();
			buttonBehaviour_Random.ReleaseButton();
			
			if(COL2_BTN_Afr == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Afr.Count > 0)
				SelectDone(1);
			if(COL2_BTN_Ame == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Ame.Count > 0)
				SelectDone(2);
			if(COL2_BTN_Asi == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Asi.Count > 0)
				SelectDone(3);
			if(COL2_BTN_Eur == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Eur.Count > 0)
				SelectDone(4);
			if(COL2_BTN_Oce == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Oce.Count > 0)
				SelectDone(5);
			if(COL2_BTN_Random == Physics2D.OverlapPoint(touchPos) && gameDatas.available_Question.Count > 0)
				SelectDone(0);
		}
	}
	////////////////////////////////////////	basics

	void SelectDone(int choose)
	{
		// Choice 0 hides the banner, prepares and shows the play layer in state 2, and deactivates
		// this object so its Update stops.
		if(choose == 0)	// questions
		{
			gameController.HideBannerAd();

			layerPlayBehaviour.ShowBoxs();
			layerPlayBehaviour.DefineNextQuestion(choose);
			layerPlayBehaviour.ShowObject();
			layerPlayBehaviour.currentLayer = 2;

			gameObject.SetActive(false);
		}
		else	// Not Questions
		{
			// Choices 1 to 5 set this layer to state 1 so it ignores input. They then show the
			// confirm layer at the origin with the chosen continent number and set it to state 2.
			HideObject();
			
			currentLayer = 1;
			OBJ_Layer_Confirm.SetActive(true);
			OBJ_Layer_Confirm.transform.position = Vector2.zero;
			layerConfirmBehaviour.continent = choose;
			layerConfirmBehaviour.RefreshLayer(9);
			layerConfirmBehaviour.currentLayer = 2;
		}
	}

	/// <summary>
	/// Toggles only BTN_Random and BTN_Afr; the other four buttons keep their active state.
	/// </summary>
	public void HideObject()
	{
		BTN_Random.SetActive(false);
		BTN_Afr.SetActive(false);
	}

	public void ShowObject()
	{
		BTN_Random.SetActive(true);
		BTN_Afr.SetActive(true);
	}
}
