// Stand-in for the Soomla store SDK (Soomla, Soomla.Store), a store and billing service: a plain
// replacement. Balances live in store.txt in the save folder, apart from PlayerPrefs. The market
// answers unpaid: a market purchase gives nothing, unless a test's own call sets MarketPays.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Soomla.Store;

namespace Soomla.Store {
	public interface IStoreAssets {
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class PurchaseType {}

	public class PurchaseWithMarket : PurchaseType {
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public class VirtualItem {
		public string Name, Description, ItemId;
		public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public class VirtualCurrency : VirtualItem {
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) {}
	}

	public class PurchasableVirtualItem : VirtualItem {
		public PurchaseType PurchaseType;
		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class VirtualGood : PurchasableVirtualItem {
		public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class LifetimeVG : VirtualGood {
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) {}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem {
		public int CurrencyAmount;
		public string CurrencyItemId;
		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType) { CurrencyAmount = currencyAmount; CurrencyItemId = currencyItemId; }
	}

	public class VirtualCategory {}

	public static class StoreEvents {
		public static Action<PurchasableVirtualItem> OnItemPurchased;
	}

	public static class SoomlaStore {
		// Set only by a test's own call: the market then pays the purchases asked after it.
		public static bool MarketPays;
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();
		internal static string File { get { return Path.Combine(Engine.saveFolder, "store.txt"); } }

		internal static void Reset() {
			MarketPays = false;
			StoreEvents.OnItemPurchased = null;
			items.Clear();
			balances.Clear();
		}

		public static void Initialize(IStoreAssets assets) {
			foreach (PurchasableVirtualItem item in assets.GetGoods()) items[item.ItemId] = item;
			foreach (PurchasableVirtualItem item in assets.GetCurrencyPacks()) items[item.ItemId] = item;
			balances.Clear();
			if (!System.IO.File.Exists(File)) return;
			foreach (string line in System.IO.File.ReadAllLines(File)) {
				string[] part = line.Split('\t');
				balances[part[0]] = int.Parse(part[1]);
			}
		}
	}

	public static class StoreInventory {
		public static void GiveItem(string itemId, int amount) { Set(itemId, Balance(itemId) + amount); }
		public static void TakeItem(string itemId, int amount) { Set(itemId, Math.Max(0, Balance(itemId) - amount)); }

		/// <summary>
		/// A purchase completes at once here, and only while MarketPays is set; otherwise nothing
		/// is given and no event fires. The real store hands a market purchase to the platform's
		/// billing and raises OnItemPurchased only after it is paid.
		/// </summary>
		public static void BuyItem(string itemId) {
			PurchasableVirtualItem item = SoomlaStore.items[itemId];
			if (!SoomlaStore.MarketPays) {
				Console.WriteLine("store: purchase of " + itemId + " asked, not paid");
				return;
			}
			Console.WriteLine("store: purchase of " + itemId + " paid");
			VirtualCurrencyPack pack = item as VirtualCurrencyPack;
			if (pack != null) {
				GiveItem(pack.CurrencyItemId, pack.CurrencyAmount);
			} else {
				GiveItem(itemId, 1);
			}
			if (StoreEvents.OnItemPurchased != null) StoreEvents.OnItemPurchased(item);
		}

		internal static int Balance(string itemId) {
			return SoomlaStore.balances.TryGetValue(itemId, out int v) ? v : 0;
		}
		private static void Set(string itemId, int balance) {
			SoomlaStore.balances[itemId] = balance;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in SoomlaStore.balances) lines.Add(p.Key + "\t" + p.Value);
			System.IO.File.WriteAllLines(SoomlaStore.File, lines);
		}
	}

	public static class VirtualCurrencyStorage {
		public static int GetBalance(VirtualItem item) { return StoreInventory.Balance(item.ItemId); }
	}

	public static class VirtualGoodsStorage {
		public static int GetBalance(VirtualItem item) { return StoreInventory.Balance(item.ItemId); }
	}
}

namespace Soomla {
	public class VirtualItemReward {
		public string RewardId, Name, AssociatedItemId;
		public int Amount;
		public VirtualItemReward(string rewardId, string name, string associatedItemId, int amount) {
			RewardId = rewardId; Name = name; AssociatedItemId = associatedItemId; Amount = amount;
		}
		public void Give() { StoreInventory.GiveItem(AssociatedItemId, Amount); }
	}
}
