/*
 * Static wrapper over the Android in-app purchase client for six consumable packs and two
 * permanent unlocks. init registers the SKUs, subscribes handlers and connects. Setup success
 * triggers a product-details request, and its success runs UpdateStoreData and marks the store as
 * inited. A purchase of a consumable is answered by consuming it, and the reward is granted only
 * in the consume callback. Permanent items are applied directly on purchase and reapplied at every
 * successful setup.
 */
using UnityEngine;

public class GameBillingManagerExampleM : MonoBehaviour {

	/// <summary>
	/// Becomes true only after product details were retrieved successfully; it stays false if setup
	/// or retrieval fails.
	/// </summary>
	static private bool _isInited = false;

	/// <summary>
	/// Guards init so repeated calls do not add the SKUs or the event handlers again. A second +=
	/// would make every callback run twice and grant rewards twice.
	/// </summary>
	private static bool ListnersAdded;
	
	// Consums
	public const string CONSUMABLE_PRODUCT_ID =  "get_10000d";
	/// <summary>
	/// Consumable SKUs: buying one yields a consume call, and the coins or RP are added only when
	/// consumption succeeds.
	/// </summary>
	public const string CONSUMABLE_PRODUCT_ID2 =  "get_50000d";
	public const string CONSUMABLE_PRODUCT_ID3 =  "get_200000d";
	public const string CONSUMABLE_PRODUCT_ID4 =  "get_100rp";
	public const string CONSUMABLE_PRODUCT_ID5 =  "get_500rp";
	public const string CONSUMABLE_PRODUCT_ID6 =  "get_1000rp";
	
	// Non Consumables
	public const string REMOVE_ADS =  "remove_adss";
	/// <summary>
	/// Non-consumable SKUs: their effect is applied immediately and re-applied from inventory on
	/// later setups.
	/// </summary>
	public const string UNLOCK_ALL_CARS =  "unlock_allcarss";

	public static void init() {
		// register event lisnters
		if (!ListnersAdded) {
			
			AndroidInAppPurchaseManager.Client.AddProduct (REMOVE_ADS);

			AndroidInAppPurchaseManager.Client.AddProduct (UNLOCK_ALL_CARS);

			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID);
			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID2);
			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID3);
			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID4);
			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID5);
			AndroidInAppPurchaseManager.Client.AddProduct (CONSUMABLE_PRODUCT_ID6);
			
			// All handlers are subscribed and all products added before Connect is called.
			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
			
			AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
			
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			
			AndroidInAppPurchaseManager.Client.Connect ();
			
			ListnersAdded = true;
			
		}
	}


	
	/// <summary>
	/// Only starts the purchase; its outcome arrives later through OnProductPurchased.
	/// </summary>
	public static void purchase(string SKU) {
		
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}

	public static void consume(string SKU) {
		
		AndroidInAppPurchaseManager.Client.Consume(SKU);
	}
	
	public static bool isInited{
		get{
			return _isInited;
		}
	}
	
	/// <summary>
	/// Consumables are not rewarded here; consuming them leads to OnProcessingConsumeProduct.
	/// Unknown SKUs fall through the switch and are ignored.
	/// </summary>
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase) {

		
		switch(purchase.SKU) {
			
		case CONSUMABLE_PRODUCT_ID:
			consume(CONSUMABLE_PRODUCT_ID);
			break;
		case CONSUMABLE_PRODUCT_ID2:
			consume(CONSUMABLE_PRODUCT_ID2);
			break;
		case CONSUMABLE_PRODUCT_ID3:
			consume(CONSUMABLE_PRODUCT_ID3);
			break;
		case CONSUMABLE_PRODUCT_ID4:
			consume(CONSUMABLE_PRODUCT_ID4);
			break;
		case CONSUMABLE_PRODUCT_ID5:
			consume(CONSUMABLE_PRODUCT_ID5);
			break;
		case CONSUMABLE_PRODUCT_ID6:
			consume(CONSUMABLE_PRODUCT_ID6);
			break;

		case REMOVE_ADS:
				GameDataExampleM.EnableRemoveAds();
				break;
		case UNLOCK_ALL_CARS:
				GameDataExampleM.EnableUnlockAllCars();
		
				break;
			
		}
	}
	
	
	/// <summary>
	/// Maps each consumed SKU to its reward. For example, CONSUMABLE_PRODUCT_ID2 adds 50000 coins
	/// and CONSUMABLE_PRODUCT_ID5 adds 500 RP.
	/// </summary>
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase) {

		switch (purchase.SKU) {
			
		case CONSUMABLE_PRODUCT_ID:
			GameDataExampleM.AddCoins(10000);
			break;
			
		case CONSUMABLE_PRODUCT_ID2:
			GameDataExampleM.AddCoins(50000);
			break;
			
		case CONSUMABLE_PRODUCT_ID3:
			GameDataExampleM.AddCoins(200000);
			break;
		case CONSUMABLE_PRODUCT_ID4:
			GameDataExampleM.AddRP(100);
			break;
			
		case CONSUMABLE_PRODUCT_ID5:
			GameDataExampleM.AddRP(500);
			break;
			
		case CONSUMABLE_PRODUCT_ID6:
			GameDataExampleM.AddRP(1000);
			break;
		}
	}
	
	//--------------------------------------
	// EVENTS
	//--------------------------------------
	
	private static void OnProductPurchased(BillingResult result) {
		
		// Only a successful result is processed; the details lookup and the log below run either
		// way.
		if(result.IsSuccess) {
			OnProcessingPurchasedProduct(result.Purchase);
		}
		
		
		GoogleProductTemplate prod;
		
		prod = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(result.Purchase.SKU);
		
		Debug.Log ("Purchased Responce: " + result.Response + " " + result.Message);
	}
	
	
	private static void OnProductConsumed(BillingResult result) {
		Debug.Log("Consuming: " + result.IsSuccess);
		
		// Rewards are granted only when the consume result reports success.
		if(result.IsSuccess) {
			OnProcessingConsumeProduct(result.Purchase);
			
			
		} 
		
		
		
		
		GoogleProductTemplate prod;  
		
		
		prod = AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails(result.Purchase.SKU);
		
		Debug.Log ("Cousume Responce: " + result.Response + " " + result.Message);
	}
	
	
	private static void OnBillingConnected(BillingResult result) {
		
		// The handler removes itself first, so it reacts to a single setup result. On failure
		// nothing further is requested and isInited stays false.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if(result.IsSuccess) {
			
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			
			AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
			
			
		}
	}

	private static void OnRetrieveProductsFinised(BillingResult result) {
		
		// It is also one-shot: it unsubscribes before checking the result.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;
		
		if(result.IsSuccess) {
			UpdateStoreData();
			_isInited = true;
		}
	}

	private static void UpdateStoreData() {
		
		foreach(GoogleProductTemplate template in AndroidInAppPurchaseManager.Client.Inventory.Products) {
			Debug.Log("Loaded product: " + template.Title);
		}
		
		
		
		// A consumable still owned at startup is one whose consumption never completed. Consuming
		// it now routes through OnProductConsumed, so the pending reward is still credited.
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID)) {
			consume(CONSUMABLE_PRODUCT_ID);
		}  

		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID2)) {
			consume(CONSUMABLE_PRODUCT_ID2);
		}
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID3)) {
			consume(CONSUMABLE_PRODUCT_ID3);
		}  

		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID4)) {
			consume(CONSUMABLE_PRODUCT_ID4);
		}  

		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID5)) {
			consume(CONSUMABLE_PRODUCT_ID5);
		}  

		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(CONSUMABLE_PRODUCT_ID6)) {
			consume(CONSUMABLE_PRODUCT_ID6);
		} 
		
		// Permanent purchases rewrite their PlayerPrefs flags each time setup completes, which
		// restores them after local data is cleared.
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(REMOVE_ADS)) {
			GameDataExampleM.EnableRemoveAds();
			
		}
		
		if(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(UNLOCK_ALL_CARS)) {
			GameDataExampleM.EnableUnlockAllCars();
		}
	}
}
