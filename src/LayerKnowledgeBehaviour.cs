/*
 * Shows progress per region for the questions stored in GameDatas. Five region buttons each select
 * an id range, RefreshLayer sorts each id's status into rank totals, and RefreshPage fills a pool
 * of 20 country buttons with one page of 20 ids. Input follows the same scheme as the other
 * panels: the pointer is read only while currentLayer is 0, a 0.5 second delay runs while it is 2,
 * and actions fire on release over a collider. PrepareResources must run once before anything
 * else, and RefreshLayer must run before paging, because it sets minId, maxId and totalPage.
 */
using UnityEngine;

public class LayerKnowledgeBehaviour : MonoBehaviour {
	/*******************/
	/** OBJ GameObject */
	/*******************/
	public GameObject OBJ_GameControl;
	public GameObject OBJ_Layer_Menu;
	public GameObject OBJ_Layer_Play;
	public GameObject BTN_Back;
	public GameObject BTN_Share;
	public GameObject BTN_Afr;
	public GameObject BTN_Ame;
	public GameObject BTN_Asi;
	public GameObject BTN_Eur;
	public GameObject BTN_Oce;
	public GameObject BTN_Previous;
	public GameObject BTN_Next;
	/// <summary>
	/// Needs at least 20 entries, each with a ButtonCountryBehaviour, because PrepareResources and
	/// RefreshPage index 0 to 19.
	/// </summary>
	public GameObject[] POOL_BTN_Countries;

	public GUIText TXT_Page;
	public GUIText TXT_RankS;
	public GUIText TXT_RankA;
	public GUIText TXT_RankB;
	public GUIText TXT_RankC;
	public GUIText TXT_Unknow;


	/***************/
	/** Components */
	/***************/
	private GameController gameController;
	private GameDatas gameDatas;
	private LayerMenuBehaviour layerMenuBehaviour;
	private ButtonBehaviour buttonBehaviour_Back;
	private ButtonBehaviour buttonBehaviour_Share;
	private ButtonBehaviour buttonBehaviour_Previous;
	private ButtonBehaviour buttonBehaviour_Next;

	private Collider2D COL2_BTN_Back;
	private Collider2D COL2_BTN_Share;
	private Collider2D COL2_BTN_Afr;
	private Collider2D COL2_BTN_Ame;
	private Collider2D COL2_BTN_Asi;
	private Collider2D COL2_BTN_Eur;
	private Collider2D COL2_BTN_Oce;
	private Collider2D COL2_BTN_Previous;
	private Collider2D COL2_BTN_Next;

	private SpriteRenderer SPR_BTN_Afr;
	private SpriteRenderer SPR_BTN_Ame;
	private SpriteRenderer SPR_BTN_Asi;
	private SpriteRenderer SPR_BTN_Eur;
	private SpriteRenderer SPR_BTN_Oce;

	/// <summary>
	/// Each array needs at least two sprites: index 1 is shown on the chosen or pressed region and
	/// index 0 on the others.
	/// </summary>
	public Sprite[] SP_BTN_Afr;
	public Sprite[] SP_BTN_Ame;
	public Sprite[] SP_BTN_Asi;
	public Sprite[] SP_BTN_Eur;
	public Sprite[] SP_BTN_Oce;


	/**************/
	/** Variables */
	/**************/
	public int choose; // 0 = Afr / 1 = Ame / 2 = Asi / 3 = Eur / 4 = Oce
	/// <summary>
	/// These hold the inclusive id range of the chosen region, set by RefreshLayer; both stay 0
	/// when choose is outside 0 to 4.
	/// </summary>
	public int minId;
	public int maxId;

	/// <summary>
	/// Zero-based page within the region; RefreshLayer resets it to 0, and Next and Previous keep
	/// it between 0 and totalPage - 1.
	/// </summary>
	public int page;
	private int totalPage;
	
	/// <summary>
	/// These tallies are rebuilt from zero on every RefreshLayer call and shown through the
	/// matching GUIText fields.
	/// </summary>
	private int rankS;
	private int rankA;
	private int rankB;
	private int rankC;
	private int unknow;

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
			TouchOnButtons(touchPos);
		}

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
		gameDatas = OBJ_GameControl.GetComponent<GameDatas>();
		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
		buttonBehaviour_Back = BTN_Back.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Share = BTN_Share.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Previous = BTN_Previous.GetComponent<ButtonBehaviour>();
		buttonBehaviour_Next = BTN_Next.GetComponent<ButtonBehaviour>();

		buttonBehaviour_Back.PrepareResources();
		buttonBehaviour_Share.PrepareResources();
		buttonBehaviour_Previous.PrepareResources();
		buttonBehaviour_Next.PrepareResources();

		for (int i = 0; i < 20; i ++) {
			POOL_BTN_Countries[i].GetComponent<ButtonCountryBehaviour>().PrepareResources();
		}

		COL2_BTN_Back = BTN_Back.GetComponent<Collider2D>();
		COL2_BTN_Share = BTN_Share.GetComponent<Collider2D>();
		COL2_BTN_Afr = BTN_Afr.GetComponent<Collider2D>();
		COL2_BTN_Ame = BTN_Ame.GetComponent<Collider2D>();
		COL2_BTN_Asi = BTN_Asi.GetComponent<Collider2D>();
		COL2_BTN_Eur = BTN_Eur.GetComponent<Collider2D>();
		COL2_BTN_Oce = BTN_Oce.GetComponent<Collider2D>();
		COL2_BTN_Previous = BTN_Previous.GetComponent<Collider2D>();
		COL2_BTN_Next = BTN_Next.GetComponent<Collider2D>();

		SPR_BTN_Afr = BTN_Afr.GetComponent<SpriteRenderer>();
		SPR_BTN_Ame = BTN_Ame.GetComponent<SpriteRenderer>();
		SPR_BTN_Asi = BTN_Asi.GetComponent<SpriteRenderer>();
		SPR_BTN_Eur = BTN_Eur.GetComponent<SpriteRenderer>();
		SPR_BTN_Oce = BTN_Oce.GetComponent<SpriteRenderer>();
		
		gameObject.transform.position = new Vector2(10.0f,0.0f);
	}

	/**
	 * Refresh Layer Method
	 */
	public void RefreshLayer() {
		// Every counter is zeroed first, so choosing the same region twice does not add to the
		// earlier totals.
		page = 0;
		totalPage = 0;
		minId = 0;
		maxId = 0;
		rankA = 0;
		rankB = 0;
		rankC = 0;
		rankS = 0;
		unknow = 0;

		// The ranges are fixed and run on from one another over ids 0 to 188: 54 ids for choose 0,
		// 34 for 1, 43 for 2, 47 for 3 and 11 for 4. This method sets only the chosen region's
		// sprite and leaves the other four as they are.
		if (choose == 0) {
			SPR_BTN_Afr.sprite = SP_BTN_Afr[1];
			minId = 0;
			maxId = 53;
		} else if (choose == 1) {
			SPR_BTN_Ame.sprite = SP_BTN_Ame[1];
			minId = 54;
			maxId = 87;
		} else if (choose == 2) {
			SPR_BTN_Asi.sprite = SP_BTN_Asi[1];
			minId = 88;
			maxId = 130;
		} else if (choose == 3) {
			SPR_BTN_Eur.sprite = SP_BTN_Eur[1];
			minId = 131;
			maxId = 177;
		} else if (choose == 4) {
			SPR_BTN_Oce.sprite = SP_BTN_Oce[1];
			minId = 178;
			maxId = 188;
		}

		// Status buckets: 0 counts as unknow, 1 as S, 2 to 3 as A, 4 to 5 as B, and 6 or more as
		// C; a negative status falls in no bucket. getQuestionStatus is called again for each
		// branch tested.
		for (int i = minId; i <= maxId; i ++) {
			if (gameDatas.getQuestionStatus(i) == 0) {
				unknow ++;
			} else if (gameDatas.getQuestionStatus(i) == 1) {
				rankS ++;
			} else if (gameDatas.getQuestionStatus(i) >= 2 && gameDatas.getQuestionStatus(i) <= 3) {
				rankA ++;
			} else if (gameDatas.getQuestionStatus(i) >= 4 && gameDatas.getQuestionStatus(i) <= 5) {
				rankB ++;
			} else if (gameDatas.getQuestionStatus(i) >= 6) {
				rankC ++;
			}
		}

		// Concatenating with string.Empty turns each int into its decimal text.
		TXT_RankS.text = string.Empty + rankS;
		TXT_RankA.text = string.Empty + rankA;
		TXT_RankB.text = string.Empty + rankB;
		TXT_RankC.text = string.Empty + rankC;
		TXT_Unknow.text = string.Empty + unknow;

		// Integer division plus one: Africa's 54 ids give 54 / 20 = 2, so totalPage is 3, and
		// Oceania's 11 ids give 0 + 1 = 1 page.
		totalPage = (maxId - minId + 1) / 20 + 1;
		RefreshPage();
	}

	/**
	 * Refresh Page Method
	 */
	private void RefreshPage() {
		// Shown one-based, so page 0 of 3 reads "1 / 3".
		TXT_Page.text = string.Empty + (page + 1) + " / " + totalPage;
		
		for (int i = 0; i < 20; i ++) {
			// Every slot gets an id and nothing limits it to maxId; on Africa's last page (page
			// 2), j runs from 40 to 59.
			int j = minId + 20 * page + i;
			
			POOL_BTN_Countries[i].GetComponent<ButtonCountryBehaviour>().ResetButton(j);
		}
	}

	/**
	 * Show - Hide
	 */
	public void ShowTexts() {
		TXT_Page.gameObject.SetActive(true);
		TXT_RankS.gameObject.SetActive(true);
		TXT_RankA.gameObject.SetActive(true);
		TXT_RankB.gameObject.SetActive(true);
		TXT_RankC.gameObject.SetActive(true);
		TXT_Unknow.gameObject.SetActive(true);
	}
	public void HideTexts() {
		TXT_Page.gameObject.SetActive(false);
		TXT_RankS.gameObject.SetActive(false);
		TXT_RankA.gameObject.SetActive(false);
		TXT_RankB.gameObject.SetActive(false);
		TXT_RankC.gameObject.SetActive(false);
		TXT_Unknow.gameObject.SetActive(false);
	}


	/**
	 * Touch On Buttons
	 */
	private void TouchOnButtons(Vector2 touchPos) {
		// A press on a region button sets its sprite to index 1 and plays the button sound at
		// once, while the four other buttons show their pressed state through ButtonBehaviour.
		if (Input.GetMouseButtonDown(0)) {
			if (COL2_BTN_Afr == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[1];
				gameController.SoundButton();
			}
			if (COL2_BTN_Ame == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Ame.sprite = SP_BTN_Ame[1];
				gameController.SoundButton();
			}
			if (COL2_BTN_Asi == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Asi.sprite = SP_BTN_Asi[1];
				gameController.SoundButton();
			}
			if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Back.TouchButton();
			}
			if (COL2_BTN_Eur == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Eur.sprite = SP_BTN_Eur[1];
				gameController.SoundButton();
			}
			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Next.TouchButton();
			}
			if (COL2_BTN_Oce == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Oce.sprite = SP_BTN_Oce[1];
				gameController.SoundButton();
			}
			if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Previous.TouchButton();
			}
			if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Share.TouchButton();
			}
		}
		// Only the four ButtonBehaviour buttons follow the pointer while it is held; region
		// sprites set on press are not changed here.
		if (Input.GetMouseButton(0)) {
			if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Back.TouchButton();
			} else {
				buttonBehaviour_Back.ReleaseButton();
			}

			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Next.TouchButton();
			} else {
				buttonBehaviour_Next.ReleaseButton();
			}

			if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Previous.TouchButton();
			} else {
				buttonBehaviour_Previous.ReleaseButton();
			}

			if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos)) {
				buttonBehaviour_Share.TouchButton();
			} else {
				buttonBehaviour_Share.ReleaseButton();
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			buttonBehaviour_Back.ReleaseButton();
			buttonBehaviour_Next.ReleaseButton();
			buttonBehaviour_Previous.ReleaseButton();
			buttonBehaviour_Share.ReleaseButton();
			
			// Choosing a region sets its sprite to index 1 and the other four to index 0, stores
			// choose, and rebuilds the counts and page 0 through RefreshLayer.
			if (COL2_BTN_Afr == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[1];
				SPR_BTN_Ame.sprite = SP_BTN_Ame[0];
				SPR_BTN_Asi.sprite = SP_BTN_Asi[0];
				SPR_BTN_Eur.sprite = SP_BTN_Eur[0];
				SPR_BTN_Oce.sprite = SP_BTN_Oce[0];
				choose = 0;
				RefreshLayer();
			}
			if (COL2_BTN_Ame == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[0];
				SPR_BTN_Ame.sprite = SP_BTN_Ame[1];
				SPR_BTN_Asi.sprite = SP_BTN_Asi[0];
				SPR_BTN_Eur.sprite = SP_BTN_Eur[0];
				SPR_BTN_Oce.sprite = SP_BTN_Oce[0];
				choose = 1;
				RefreshLayer();
			}
			if (COL2_BTN_Asi == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[0];
				SPR_BTN_Ame.sprite = SP_BTN_Ame[0];
				SPR_BTN_Asi.sprite = SP_BTN_Asi[1];
				SPR_BTN_Eur.sprite = SP_BTN_Eur[0];
				SPR_BTN_Oce.sprite = SP_BTN_Oce[0];
				choose = 2;
				RefreshLayer();
			}
			// Back returns to the menu with currentLayer 2, so the menu waits its 0.5 second
			// delay, then deactivates this panel.
			if (COL2_BTN_Back == Physics2D.OverlapPoint(touchPos)) {
				layerMenuBehaviour.currentLayer = 2;
				layerMenuBehaviour.ShowObject();
				gameController.HideBannerAd();
				gameObject.SetActive(false);
			}
			if (COL2_BTN_Eur == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[0];
				SPR_BTN_Ame.sprite = SP_BTN_Ame[0];
				SPR_BTN_Asi.sprite = SP_BTN_Asi[0];
				SPR_BTN_Eur.sprite = SP_BTN_Eur[1];
				SPR_BTN_Oce.sprite = SP_BTN_Oce[0];
				choose = 3;
				RefreshLayer();
			}
			if (COL2_BTN_Next == Physics2D.OverlapPoint(touchPos)) {
				// With 3 pages, Next on page 2 does nothing, so page never passes totalPage - 1.
				if (page < totalPage - 1) {
					page ++;
					RefreshPage();
				}
			}
			if (COL2_BTN_Oce == Physics2D.OverlapPoint(touchPos)) {
				SPR_BTN_Afr.sprite = SP_BTN_Afr[0];
				SPR_BTN_Ame.sprite = SP_BTN_Ame[0];
				SPR_BTN_Asi.sprite = SP_BTN_Asi[0];
				SPR_BTN_Eur.sprite = SP_BTN_Eur[0];
				SPR_BTN_Oce.sprite = SP_BTN_Oce[1];
				choose = 4;
				RefreshLayer();
			}
			if (COL2_BTN_Previous == Physics2D.OverlapPoint(touchPos)) {
				// Previous on page 0 does nothing.
				if (page > 0) {
					page --;
					RefreshPage();
				}
			}
			if (COL2_BTN_Share == Physics2D.OverlapPoint(touchPos)) {
				ShareFB();
			}
		}

	}

	/**
	 * FB Share
	 */
	private void ShareFB() {
		// All of the sharing work is done by GameController.FBKnowledge.
		gameController.FBKnowledge();
	}
}
