// Stand-in for the OpenIAB billing plug-in (namespace OnePF). There is no store: billing is
// reported supported, the inventory holds nothing, and every purchase is answered unpaid through
// purchaseFailedEvent. Only a test's own call to DeliverForTest makes the store deliver one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_EVERYTHING }

	public class Options
	{
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public Dictionary<string, string> storeKeys = new Dictionary<string, string>();
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public static class OpenIAB_iOS
	{
		public const string STORE = "appstore";
	}

	public class Purchase
	{
		public string Sku;
		public string DeveloperPayload;

		public override string ToString()
		{
			return "Purchase " + Sku;
		}
	}

	public class Inventory
	{
		internal Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();

		public Purchase GetPurchase(string sku)
		{
			return purchases.TryGetValue(sku, out Purchase purchase) ? purchase : null;
		}

		public override string ToString()
		{
			return purchases.Count + " purchases";
		}
	}

	public static class OpenIABEventManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<Inventory> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<Purchase> purchaseSucceededEvent;
		public static Action<int, string> purchaseFailedEvent;
		public static Action<Purchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
		public static Action<string> transactionRestoredEvent;
		public static Action restoreSucceededEvent;
		public static Action<string> restoreFailedEvent;
	}

	public static class OpenIAB
	{
		// There is no store whose names need mapping.
		public static void mapSku(string sku, string storeName, string storeSku)
		{
		}

		public static void init(Options options)
		{
			OpenIABEventManager.billingSupportedEvent?.Invoke();
		}

		public static void queryInventory(string[] skus)
		{
			OpenIABEventManager.queryInventorySucceededEvent?.Invoke(new Inventory());
		}

		public static void consumeProduct(Purchase purchase)
		{
			OpenIABEventManager.consumePurchaseSucceededEvent?.Invoke(purchase);
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			OpenIABEventManager.purchaseFailedEvent?.Invoke(6, "not paid for " + sku);
		}

		// For tests only: the store delivers the product as if it had been paid for.
		public static void DeliverForTest(string sku)
		{
			OpenIABEventManager.purchaseSucceededEvent?.Invoke(new Purchase { Sku = sku, DeveloperPayload = string.Empty });
		}
	}
}
