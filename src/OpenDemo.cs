/*
 * Wires in-app purchases through the OpenIAB plugin. Start maps two in-game SKUs to their Google
 * Play and iOS product ids and initialises billing. Awake and OnDestroy add and remove the
 * handlers on the static OpenIABEventManager events. When billing is supported, the inventory is
 * queried and any owned purchase of either SKU is consumed. A successful purchase hides the
 * purchase box, shows five other objects and stores a PlayerPrefs flag for the item bought.
 */
using UnityEngine;
using OnePF;
using System.Collections.Generic;

public class OpenDemo : MonoBehaviour {

	public const string SKU_REPAIR_KIT = "cointime_1";
	public const string SKU_GOD_MODE = "time_2";
	public GameObject inappbox;
	public GameObject PA;
	public GameObject NL;
	public GameObject QU;
	public GameObject ME;
	public GameObject IAB;
	private static Dictionary<string, int> disappearingItems;

	// Use this for initialization
	void Start () 
	{    
		// Each in-game SKU is mapped separately per store; Google uses the same string, iOS uses
		// its own product ids.
		OpenIAB.mapSku(SKU_REPAIR_KIT, OpenIAB_Android.STORE_GOOGLE, SKU_REPAIR_KIT);
		OpenIAB.mapSku(SKU_GOD_MODE, OpenIAB_Android.STORE_GOOGLE, SKU_GOD_MODE);
		OpenIAB.mapSku(SKU_REPAIR_KIT, OpenIAB_iOS.STORE, "99_addios");
		OpenIAB.mapSku(SKU_GOD_MODE, OpenIAB_iOS.STORE, "129_notaddios");
		

		var options = new Options();
		// Inventory is not checked during init; OnBillingSupported queries it explicitly instead.
		options.checkInventory = false;
		options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;
		options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, "YOUR_GOOGLE_PLAY_PUBLIC_KEY");
		
		// Handlers were already attached in Awake, which Unity calls before Start, so events
		// raised during initialisation reach this object.
		OpenIAB.init(options);

	}

	// Subscribe for billing events
	void Awake()
	{
		OpenIABEventManager.billingSupportedEvent += OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent += OnBillingNotSupported;
		OpenIABEventManager.queryInventorySucceededEvent += OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent += OnQueryInventoryFailed;
		OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent += OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
}

	/// <summary>
	/// The events are static, so without removing the handlers a destroyed instance would stay
	/// subscribed.
	/// </summary>
	void OnDestroy()
	{
		OpenIABEventManager.billingSupportedEvent -= OnBillingSupported;
		OpenIABEventManager.billingNotSupportedEvent -= OnBillingNotSupported;
		OpenIABEventManager.queryInventorySucceededEvent -= OnQueryInventorySucceeded;
		OpenIABEventManager.queryInventoryFailedEvent -= OnQueryInventoryFailed;
		OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceded;
		OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		OpenIABEventManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceeded;
		OpenIABEventManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailed;
		OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
		OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
		OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
}

	bool VerifyDeveloperPayload(string developerPayload)
	{
		// Returns true for every payload, so each check that calls it passes.
		return true;
	}

	void OnBillingSupported()
	{
		Debug.Log("Billing is supported");
		OpenIAB.queryInventory(new string[]{SKU_GOD_MODE, SKU_REPAIR_KIT});
	}
	
	void OnBillingNotSupported(string error)
	{
		Debug.Log("Billing not supported: " + error);
	}

	/// <summary>
	/// GetPurchase yields null for a SKU that is not owned, which the null checks skip. Consuming
	/// here only clears store ownership and sets no PlayerPrefs flag.
	/// </summary>
	void OnQueryInventorySucceeded(Inventory inventory)
	{
		Debug.Log("Query inventory succeeded: " + inventory);
		Purchase godMode = inventory.GetPurchase(SKU_GOD_MODE);
		
		if (godMode != null && VerifyDeveloperPayload(godMode.DeveloperPayload))
		{
			OpenIAB.consumeProduct(inventory.GetPurchase(SKU_GOD_MODE));
		
		}
		
		Purchase repairKit = inventory.GetPurchase(SKU_REPAIR_KIT);

		if (repairKit != null && VerifyDeveloperPayload(repairKit.DeveloperPayload))
		{
			OpenIAB.consumeProduct(inventory.GetPurchase(SKU_REPAIR_KIT));
	   
		}
	}

	void OnQueryInventoryFailed(string error)
	{
		Debug.Log("Query inventory failed: " + error);
	}

	void OnPurchaseSucceded(Purchase purchase)
	{
		Debug.Log("Purchase succeded: " + purchase.Sku + "; Payload: " + purchase.DeveloperPayload);
		// Check if it's a known item and 
		// Unlock the features user paid for.
		
		if (!VerifyDeveloperPayload(purchase.DeveloperPayload))
			return;
		
		// Both known SKUs show the same objects and differ only in the PlayerPrefs key set to 1.
		switch (purchase.Sku)
		{

		case SKU_REPAIR_KIT:
			inappbox.SetActive(false);
			NL.SetActive(true);
			PA.SetActive(true);
			QU.SetActive(true);
			ME.SetActive(true);
			IAB.SetActive(true);
			PlayerPrefs.SetInt("purchaseTimewithcoin",1);
			Debug.Log("in success1");
			break;
		case SKU_GOD_MODE:
			inappbox.SetActive(false);
			NL.SetActive(true);
			PA.SetActive(true);
			QU.SetActive(true);
			ME.SetActive(true);
			IAB.SetActive(true);
			PlayerPrefs.SetInt("purchaseTime",1);
			Debug.Log("in success2");
			break;
		default:
			Debug.LogWarning("Unknown SKU: " + purchase.Sku);
			break;
		}
	}

	void OnPurchaseFailed(int errorCode, string error)
	{
		Debug.Log("Purchase failed: " + error);
	}

	void OnConsumePurchaseSucceeded(Purchase purchase)
	{
		Debug.Log("Consume purchase succeded: " + purchase.ToString());
	}

	void OnConsumePurchaseFailed(string error)
	{
		Debug.Log("Consume purchase failed: " + error);
	}
	
	void OnTransactionRestored(string sku)
	{
		Debug.Log("Transaction restored: " + sku);
	}
	
	void OnRestoreSucceeded()
	{
		Debug.Log("Transactions restored successfully");
	}
	
	void OnRestoreFailed(string error)
	{
		Debug.Log("Transaction restore failed: " + error);
	}

	void Update()
	{
	
	}

	
	public void purchaseCoinAndTime()
	{
		// Purchases are started with an empty developer payload.
		OpenIAB.purchaseProduct(SKU_REPAIR_KIT, string.Empty);
	}

	public void purchaseTime()
	{
		OpenIAB.purchaseProduct(SKU_GOD_MODE, string.Empty);
	}
	
	public void Close(GameObject Inapp)
	{

	}

}
