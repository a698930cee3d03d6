/*
 * Defines a Soomla store catalog with one diamond currency, three market-priced diamond packs, a
 * lifetime no-ads good and four diamond rewards. Each Get method builds a new array from the
 * static fields, so an item reaches the store only when listed in one of them. The rewards are in
 * none of these arrays and are used only through their static fields.
 */
using Soomla.Store;
using Soomla;

public class StoreAsset : IStoreAssets
{

	public int GetVersion() {
		return 0;
	}

	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{CURRENCY_DIAMOND};
	}

	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{VIRTUAL_GOOD_NO_ADS};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{CURRENCY_PACK_50_DIAMOND, CURRENCY_PACK_120_DIAMOND, CURRENCY_PACK_400_DIAMOND};
	}

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}

	// SOOMLA/UNITY Store IDs
	// IDs must be unique throughout your game and consistent with your in-market (e.g. Google Play)
	// purchase/product IDs.
	public const string CURRENCY_DIAMOND_ID = "currency_Diamond";
	/// <summary>
	/// Each pack ID is used both as the item ID and as the market product ID in PurchaseWithMarket,
	/// so it must match the product set up in the app store.
	/// </summary>
	public const string CURRENCY_PACK_50_DIAMOND_ID = "countriesquiz.50_diamonds_pack";
	public const string CURRENCY_PACK_120_DIAMOND_ID = "countriesquiz.120_diamonds_pack";
	public const string CURRENCY_PACK_400_DIAMOND_ID = "countriesquiz.400_diamonds_pack";
	public const string VIRTUAL_GOOD_NO_ADS_ID = "countriesquiz.no_ads";

	// Virtual Currencies
	public static VirtualCurrency CURRENCY_DIAMOND = new VirtualCurrency("Diamond", "", CURRENCY_DIAMOND_ID);

	// Virtual Currency Packs
	public static VirtualCurrencyPack CURRENCY_PACK_50_DIAMOND = new VirtualCurrencyPack(
		"50 Diamonds Pack", "50 Diamonds Pack", CURRENCY_PACK_50_DIAMOND_ID, 50, CURRENCY_DIAMOND_ID,
		new PurchaseWithMarket(CURRENCY_PACK_50_DIAMOND_ID, .99));
		
	/// <summary>
	/// Each pack adds its count of the currency with CURRENCY_DIAMOND_ID; for example, this one
	/// grants 120 diamonds for a market price of 1.99.
	/// </summary>
	public static VirtualCurrencyPack CURRENCY_PACK_120_DIAMOND = new VirtualCurrencyPack(
		"120 Diamonds Pack", "120 Diamonds Pack", CURRENCY_PACK_120_DIAMOND_ID, 120, CURRENCY_DIAMOND_ID,
		new PurchaseWithMarket(CURRENCY_PACK_120_DIAMOND_ID, 1.99));

	public static VirtualCurrencyPack CURRENCY_PACK_400_DIAMOND = new VirtualCurrencyPack(
		"400 Diamonds Pack", "400 Diamonds Pack", CURRENCY_PACK_400_DIAMOND_ID, 400, CURRENCY_DIAMOND_ID,
		new PurchaseWithMarket(CURRENCY_PACK_400_DIAMOND_ID, 4.99));

	// Virtual Good
	public static LifetimeVG VIRTUAL_GOOD_NO_ADS = new LifetimeVG("No Ads", "No more Advertisement", VIRTUAL_GOOD_NO_ADS_ID,
		new PurchaseWithMarket(VIRTUAL_GOOD_NO_ADS_ID, .99));

	// Reward
	public static VirtualItemReward REWARD_LOGIN_FB = new VirtualItemReward("reward_login_fb", "Login to Facebook - 3 Diamonds", CURRENCY_DIAMOND_ID, 3);
	/// <summary>
	/// Like the Facebook login reward, this one grants 3 diamonds, while the fanpage like grants 1.
	/// </summary>
	public static VirtualItemReward REWARD_LOGIN_TW = new VirtualItemReward("reward_login_tw", "Login to Twitter - 3 Diamonds", CURRENCY_DIAMOND_ID, 3);
	public static VirtualItemReward REWARD_LIKE_FB = new VirtualItemReward("reward_like_fb", "Like fanpage - 1 Diamonds", CURRENCY_DIAMOND_ID, 1);
	/// <summary>
	/// Despite the 10 in its name, this grants 20 diamonds under the ID reward_first_launch.
	/// </summary>
	public static VirtualItemReward CURRENCY_REWARD_10_DIAMOND = new VirtualItemReward("reward_first_launch", "First-Launch Reward - 20 Diamonds", CURRENCY_DIAMOND_ID, 20);
}
