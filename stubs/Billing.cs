// Stand-in for the Android in-app billing plugin: a store that answers unpaid unless a test's own call makes it pay.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GooglePurchaseTemplate { public string SKU; }

public class GoogleProductTemplate { public string SKU; public string Title; }

public class BillingResult
{
	public BillingResult(bool success, string message, GooglePurchaseTemplate purchase = null)
	{
		IsSuccess = success; Message = message; Response = success ? 0 : 1; Purchase = purchase;
	}
	public bool IsSuccess { get; }
	public int Response { get; }
	public string Message { get; }
	public GooglePurchaseTemplate Purchase { get; }
}

public class AndroidInventory
{
	internal readonly HashSet<string> owned = new HashSet<string>();
	public List<GoogleProductTemplate> Products { get; } = new List<GoogleProductTemplate>();
	public GoogleProductTemplate GetProductDetails(string sku) => Products.FirstOrDefault(p => p.SKU == sku);
	public bool IsProductPurchased(string sku) => owned.Contains(sku);
}

public class AndroidInAppPurchaseManager
{
	static AndroidInAppPurchaseManager client;
	static AndroidInAppPurchaseManager()
	{
		EngineHost.Resetting += () => { client = null; ActionProductPurchased = ActionProductConsumed = ActionBillingSetupFinished = ActionRetrieveProducsFinished = null; };
	}
	public static AndroidInAppPurchaseManager Client => client ??= new AndroidInAppPurchaseManager();
	public static event Action<BillingResult> ActionProductPurchased, ActionProductConsumed, ActionBillingSetupFinished, ActionRetrieveProducsFinished;

	readonly List<string> added = new List<string>();
	bool pays;
	public AndroidInventory Inventory { get; } = new AndroidInventory();
	public IReadOnlyList<string> AddedProducts => added;

	/// <summary>For a test only: the store takes payment from now on.</summary>
	public void TestStorePays() => pays = true;
	/// <summary>For a test only: the account owns the product already, as after an earlier purchase.</summary>
	public void TestGrant(string sku) => Inventory.owned.Add(sku);

	public void AddProduct(string sku) => added.Add(sku);
	/// <summary>
	/// Reports setup as successful at once, with no connection made, whereas the real plugin
	/// reports only once Google Play has answered.
	/// </summary>
	public void Connect() => ActionBillingSetupFinished?.Invoke(new BillingResult(true, "Setup successful."));
	public void RetrieveProducDetails()
	{
		Inventory.Products.Clear();
		Inventory.Products.AddRange(added.Distinct().Select(s => new GoogleProductTemplate { SKU = s, Title = s }));
		ActionRetrieveProducsFinished?.Invoke(new BillingResult(true, "Inventory refresh successful."));
	}
	public void Purchase(string sku)
	{
		var purchase = new GooglePurchaseTemplate { SKU = sku };
		// Unless TestStorePays was called, every purchase answers as canceled (response 1) without
		// showing anything, whereas the real store opens the Google Play purchase dialog.
		if (!pays) { ActionProductPurchased?.Invoke(new BillingResult(false, "User canceled.", purchase)); return; }
		Inventory.owned.Add(sku);
		ActionProductPurchased?.Invoke(new BillingResult(true, "Purchase successful.", purchase));
	}
	public void Consume(string sku)
	{
		bool owned = Inventory.owned.Remove(sku);
		ActionProductConsumed?.Invoke(new BillingResult(owned, owned ? "Consume successful." : "Item not owned.", new GooglePurchaseTemplate { SKU = sku }));
	}
}
