// Stand-in for the Android plug-in's billing manager: billing cannot be reached here, so set-up fails
// and every purchase answers unpaid.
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

/// <summary>Billing manager; no billing service exists here, so it never connects.</summary>
public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	/// <summary>Response code sent for every request: the billing service is unavailable.</summary>
	public const int BILLING_UNAVAILABLE = 3;

	private const string UNAVAILABLE_MESSAGE = "Billing service unavailable";

	public readonly AndroidInventory inventory = new AndroidInventory();

	/// <summary>Always false: billing cannot be reached and the inventory never loads.</summary>
	public bool IsConnectd
	{
		get { return false; }
	}

	public bool IsInventoryLoaded
	{
		get { return false; }
	}

	/// <summary>Finishes set-up at once with a failed result.</summary>
	public void loadStore()
	{
		Debug.Log("Billing: set-up failed, " + UNAVAILABLE_MESSAGE);
		dispatch(AndroidInAppPurchaseEvents.ON_BILLING_SETUP_FINISHED, new BillingResult(BILLING_UNAVAILABLE, UNAVAILABLE_MESSAGE));
	}

	/// <summary>Finishes the product request at once with a failed result.</summary>
	public void retrieveProducDetails()
	{
		Debug.Log("Billing: product details not loaded, " + UNAVAILABLE_MESSAGE);
		dispatch(AndroidInAppPurchaseEvents.ON_RETRIEVE_PRODUCE_FINISHED, new BillingResult(BILLING_UNAVAILABLE, UNAVAILABLE_MESSAGE));
	}

	/// <summary>Answers the purchase at once as failed (unpaid).</summary>
	public void purchase(string sku)
	{
		Debug.Log("Billing: purchase of " + sku + " failed, " + UNAVAILABLE_MESSAGE);
		GooglePurchaseTemplate tpl = new GooglePurchaseTemplate { SKU = sku };
		dispatch(AndroidInAppPurchaseEvents.ON_PRODUCT_PURCHASED, new BillingResult(BILLING_UNAVAILABLE, UNAVAILABLE_MESSAGE, tpl));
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
