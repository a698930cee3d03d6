using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections.Generic;
using Soomla.Store;
using Facebook.Unity;
using StartApp;

/// <summary>
/// Sits on the same object as GameDatas. Sets every layer going when the scene loads, and holds
/// what the layers share: the diamond counter, sounds, ads, store purchases and Facebook.
/// </summary>
public class GameController : MonoBehaviour {
	public GameObject OBJ_Layer_Open, OBJ_Layer_Menu, OBJ_Layer_Play, OBJ_Layer_Select, OBJ_Layer_Knowledge, OBJ_Layer_Option,
		OBJ_Layer_GetDiamond, OBJ_Layer_Info, OBJ_Layer_Confirm, OBJ_Layer_Finish, OBJ_Layer_Message, OBJ_Layer_Ads;
	public GUIText TXT_Diamond;

	public Sprite[] SP_Flags;	// flag of each country id; 189 is the unknown flag
	public Sprite[] SP_Ranks;
	public Sprite[] SP_Texts;	// a to z; 26 is the hidden letter
	public Color CLR_BTN_Touch, CLR_BTN_Normal, CLR_Box_Touch, CLR_Box_Normal, CLR_Text_Blur, CLR_Text_Normal;
	public AudioClip AUD_Button, AUD_Win, AUD_Fail;

	public int adBanner; //0: bottom, 1: top

	private GameDatas gameDatas;
	private LayerMenuBehaviour layerMenuBehaviour;
	private LayerPlayBehaviour layerPlayBehaviour;
	private LayerOptionBehaviour layerOptionBehaviour;
	private LayerMessageBehaviour layerMessageBehaviour;
	private LayerAdsBehaviour layerAdsBehaviour;
	private AudioSource AUD_Source;

	private const string URL_Store = "https://play.google.com/store/apps/details?id=com.example.countriesquiz";

	void Start () {
		gameDatas = GetComponent<GameDatas>();
		gameDatas.LoadQuestion();
		gameDatas.LoadAvailableQuestion();

		StoreEvents.OnItemPurchased += OnItemPurchased;
		SoomlaStore.Initialize(new StoreAsset());
		FB.Init();
		AUD_Source = GetComponent<AudioSource>();
		DefineSound();

		layerMenuBehaviour = OBJ_Layer_Menu.GetComponent<LayerMenuBehaviour>();
		layerPlayBehaviour = OBJ_Layer_Play.GetComponent<LayerPlayBehaviour>();
		layerOptionBehaviour = OBJ_Layer_Option.GetComponent<LayerOptionBehaviour>();
		layerMessageBehaviour = OBJ_Layer_Message.GetComponent<LayerMessageBehaviour>();
		layerAdsBehaviour = OBJ_Layer_Ads.GetComponent<LayerAdsBehaviour>();

		OBJ_Layer_Open.GetComponent<LayerOpenBehaviour>().PrepareResources();
		layerMenuBehaviour.PrepareResources();
		layerPlayBehaviour.PrepareResources();
		OBJ_Layer_Select.GetComponent<LayerSelectBehaviour>().PrepareResources();
		OBJ_Layer_Knowledge.GetComponent<LayerKnowledgeBehaviour>().PrepareResources();
		layerOptionBehaviour.PrepareResources();
		OBJ_Layer_GetDiamond.GetComponent<LayerGetDiamondBehaviour>().PrepareResources();
		OBJ_Layer_Info.GetComponent<LayerInfoBehaviour>().PrepareResources();
		OBJ_Layer_Confirm.GetComponent<LayerConfirmBehaviour>().PrepareResources();
		OBJ_Layer_Finish.GetComponent<LayerFinishBehaviour>().PrepareResources();
		layerMessageBehaviour.PrepareResources();
		layerAdsBehaviour.PrepareResources();

		HideDiamond();
	}

	//-----------------------------------------------------------------------------------------------
	public void SoundButton() {
		AUD_Source.PlayOneShot(AUD_Button);
	}
	public void SoundWin() {
		AUD_Source.PlayOneShot(AUD_Win);
	}
	public void SoundFail() {
		AUD_Source.PlayOneShot(AUD_Fail);
	}
	// Sound 0 is on (a fresh install reads 0), 1 is off.
	public void DefineSound() {
		if (gameDatas.getSound() == 0) {
			AudioListener.volume = 1f;
		} else {
			AudioListener.volume = 0f;
		}
	}

	//-----------------------------------------------------------------------------------------------
	public void ShowDiamond() {
		TXT_Diamond.gameObject.SetActive(true);
		RefreshDiamond();
	}
	public void HideDiamond() {
		TXT_Diamond.gameObject.SetActive(false);
	}
	// A positive number gives diamonds, a negative one takes them.
	public void UpdateDiamond(int number) {
		if (number > 0) {
			StoreInventory.GiveItem(StoreAsset.CURRENCY_DIAMOND_ID, number);
		} else {
			StoreInventory.TakeItem(StoreAsset.CURRENCY_DIAMOND_ID, -number);
		}
		RefreshDiamond();
	}
	private void RefreshDiamond() {
		TXT_Diamond.text = string.Empty + VirtualCurrencyStorage.GetBalance(StoreAsset.CURRENCY_DIAMOND);
	}
	public void BlurText() {
		TXT_Diamond.color = CLR_Text_Blur;
	}
	public void NormalText() {
		TXT_Diamond.color = CLR_Text_Normal;
	}

	/// <summary>
	/// First launch only: gives the welcome diamonds and shows the welcome message over the menu,
	/// which stays frozen until Ok.
	/// </summary>
	public void FisrtReward() {
		if (gameDatas.getFirst() == 0) {
			StoreAsset.CURRENCY_REWARD_10_DIAMOND.Give();
			gameDatas.setFirst(1);
			gameDatas.saveDatas();
			layerMenuBehaviour.currentLayer = 1;
			ShowMessage(4);
		}
	}
	private void ShowMessage(int result) {
		OBJ_Layer_Message.SetActive(true);
		OBJ_Layer_Message.transform.position = Vector2.zero;
		layerMessageBehaviour.currentLayer = 2;
		layerMessageBehaviour.RefreshLayer(result);
	}

	//-----------------------------------------------------------------------------------------------
	private bool IsNoAds() {
		return VirtualGoodsStorage.GetBalance(StoreAsset.VIRTUAL_GOOD_NO_ADS) > 0;
	}
	private StartAppWrapper.BannerPosition BannerPosition() {
		if (adBanner == 1) {
			return StartAppWrapper.BannerPosition.TOP;
		}
		return StartAppWrapper.BannerPosition.BOTTOM;
	}
	public void ShowBannerAd() {
		if (!IsNoAds()) {
			StartAppWrapper.addBanner(StartAppWrapper.BannerType.AUTOMATIC, BannerPosition());
		}
	}
	public void HideBannerAd() {
		StartAppWrapper.removeBanner(BannerPosition());
	}
	public void ShowInterstitialAd() {
		if (!IsNoAds()) {
			StartAppWrapper.showAd();
			// Loads the next one, for the next interstitial or back key.
			StartAppWrapper.loadAd();
		}
	}
	public void ShowRewardedVideo() {
		if (Advertisement.IsReady("rewardedVideo")) {
			ShowOptions options = new ShowOptions();
			options.resultCallback = HandleShowResult;
			Advertisement.Show("rewardedVideo", options);
		} else {
			ShowMessage(3);
		}
	}
	// Message results: 0 rewarded, 1 skipped, 2 failed.
	private void HandleShowResult(ShowResult result) {
		if (result == ShowResult.Finished) {
			UpdateDiamond(1);
			ShowMessage(0);
		} else if (result == ShowResult.Skipped) {
			ShowMessage(1);
		} else {
			ShowMessage(2);
		}
	}
	// The exit overlay opened by the back key; backId 0 quits on Close.
	public void ShowLayerAd() {
		OBJ_Layer_Ads.SetActive(true);
		OBJ_Layer_Ads.transform.position = Vector2.zero;
		layerAdsBehaviour.ShowAds(0);
		layerAdsBehaviour.currentLayer = 2;
	}

	//-----------------------------------------------------------------------------------------------
	public void BuyNoAds() {
		StoreInventory.BuyItem(StoreAsset.VIRTUAL_GOOD_NO_ADS_ID);
	}
	public void Buy50Diamonds() {
		StoreInventory.BuyItem(StoreAsset.CURRENCY_PACK_50_DIAMOND_ID);
	}
	public void Buy120Diamonds() {
		StoreInventory.BuyItem(StoreAsset.CURRENCY_PACK_120_DIAMOND_ID);
	}
	public void Buy400Diamonds() {
		StoreInventory.BuyItem(StoreAsset.CURRENCY_PACK_400_DIAMOND_ID);
	}
	// Called by the store once the market has been paid.
	private void OnItemPurchased(PurchasableVirtualItem item) {
		RefreshDiamond();
		layerMenuBehaviour.RefreshLayer();
	}

	//-----------------------------------------------------------------------------------------------
	public void FBLogin() {
		FB.LogInWithReadPermissions(new List<string>() { "public_profile" }, LoginCallback);
	}
	private void LoginCallback(ILoginResult result) {
		// Once logged in, the option layer fetches the profile picture.
		if (FB.IsLoggedIn) {
			layerOptionBehaviour.RefreshLayer();
		}
	}
	public void FBLogout() {
		FB.LogOut();
	}
	// Finish screen: the country just solved.
	public void FBShare() {
		string[] question = gameDatas.POOL_Questions[layerPlayBehaviour.previousQues].Split(';');
		FB.ShareLink(new System.Uri(URL_Store), "I found " + question[4].Replace("\n", " ") + "!", "Guess a country from its outline, map and flag.");
	}
	// Play screen: asks friends about the current country, without its name.
	public void FBScreenshot() {
		FB.ShareLink(new System.Uri(URL_Store), "Which country is this?", "Help me find this country of " + layerPlayBehaviour.questionLength + " letters.");
	}
	// Knowledge screen: how many countries are solved.
	public void FBKnowledge() {
		int known = 0;
		for (int i = 0; i < gameDatas.POOL_Questions.Length; i++) {
			if (gameDatas.getQuestionStatus(i) != 0) {
				known ++;
			}
		}
		FB.ShareLink(new System.Uri(URL_Store), "I know " + known + " of " + gameDatas.POOL_Questions.Length + " countries!", "How many countries do you know?");
	}
}
