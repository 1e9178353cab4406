// Stand-in for the Android plug-in's billing manager: set-up reaches the billing service, but no product
// catalogue exists and nothing can be paid here, so every purchase answers unpaid (only a test's own
// dispatch can pay).
using System.Collections.Generic;
using UnityEngine;

/// <summary>Names of the billing events.</summary>
public static class AndroidInAppPurchaseEvents
{
	public const string ON_BILLING_SETUP_FINISHED = "ON_BILLING_SETUP_FINISHED";
	public const string ON_PRODUCT_PURCHASED = "ON_PRODUCT_PURCHASED";
	public const string ON_RETRIEVE_PRODUCE_FINISHED = "ON_RETRIEVE_PRODUCE_FINISHED";
}

/// <summary>A bought product.</summary>
public class GooglePurchaseTemplate
{
	public string SKU;
}

/// <summary>A product's store details.</summary>
public class GoogleProductTemplate
{
	public string price;
}

/// <summary>The outcome of a billing request: response code 0 is success.</summary>
public class BillingResult
{
	public readonly int response;
	public readonly string message;
	public readonly GooglePurchaseTemplate purchase;

	public BillingResult(int response, string message, GooglePurchaseTemplate purchase = null)
	{
		this.response = response;
		this.message = message;
		this.purchase = purchase;
	}

	public bool isSuccess
	{
		get { return response == 0; }
	}

	public bool isFailure
	{
		get { return !isSuccess; }
	}
}

/// <summary>Owned purchases; no product details ever load here.</summary>
public class AndroidInventory
{
	public readonly List<GooglePurchaseTemplate> purchases = new List<GooglePurchaseTemplate>();

	public GoogleProductTemplate GetProductDetails(string productId)
	{
		return null;
	}
}

/// <summary>Billing manager; connects at set-up, loads no products and is never paid.</summary>
public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	/// <summary>Response code of the product request: no product catalogue exists here.</summary>
	public const int ITEM_UNAVAILABLE = 4;

	/// <summary>Response code of every purchase: nothing can be paid here.</summary>
	public const int NOT_PAID = 6;

	public readonly AndroidInventory inventory = new AndroidInventory();

	private bool connected;

	/// <summary>True once set-up has finished.</summary>
	public bool IsConnectd
	{
		get { return connected; }
	}

	/// <summary>Always false: no product details load here.</summary>
	public bool IsInventoryLoaded
	{
		get { return false; }
	}

	/// <summary>Finishes set-up at once with a successful result.</summary>
	public void loadStore()
	{
		connected = true;
		Debug.Log("Billing: connected");
		dispatch(AndroidInAppPurchaseEvents.ON_BILLING_SETUP_FINISHED, new BillingResult(0, "Setup successful"));
	}

	/// <summary>Finishes the product request at once with a failed result.</summary>
	public void retrieveProducDetails()
	{
		Debug.Log("Billing: product details not loaded, no product catalogue");
		dispatch(AndroidInAppPurchaseEvents.ON_RETRIEVE_PRODUCE_FINISHED, new BillingResult(ITEM_UNAVAILABLE, "No product catalogue"));
	}

	/// <summary>Answers the purchase at once as failed (unpaid).</summary>
	public void purchase(string sku)
	{
		Debug.Log("Billing: purchase of " + sku + " requested, not paid");
		GooglePurchaseTemplate tpl = new GooglePurchaseTemplate { SKU = sku };
		dispatch(AndroidInAppPurchaseEvents.ON_PRODUCT_PURCHASED, new BillingResult(NOT_PAID, "Not paid", tpl));
	}

	/// <summary>Removes the sku from the owned purchases.</summary>
	public void consume(string sku)
	{
		Debug.Log("Billing: consume " + sku);
		inventory.purchases.RemoveAll(p => p.SKU == sku);
	}
}

/// <summary>A store answer from the other platform's plug-in (plain data, unused here).</summary>
public class IOSStoreKitResponse
{
	public string productIdentifier;
	public bool isSuccess;
	public bool isFailure
	{
		get { return !isSuccess; }
	}
}
