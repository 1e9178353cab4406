/*
 * A coin pack item. A click starts a purchase of productId through AndroidInAppPurchaseManager,
 * while BuyAction trades goods.cost gems for getCoin coins.
 */
using UnityEngine;

public class MCoinGoodsButton : MGoodsButton {
	
	
	public UILabel labelPrice;

	public int getCoin;
	public string productId;
	
	void Start()
	{
		// productId is lower-cased before any lookup or purchase. The price label is filled only
		// when the inventory is already loaded, and otherwise keeps its scene text.
		productId = productId.ToLower();
		
		if(AndroidInAppPurchaseManager.instance.IsInventoryLoaded) {
			if(AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productId) != null) {
				labelPrice.text =AndroidInAppPurchaseManager.instance.inventory.GetProductDetails(productId).price;
			} else {
				labelPrice.text = "Unknown";
				Debug.Log("Cannt get productId " + productId);
			}
		} 
	}

	protected override void OnClick ()
	{
		if (AndroidInAppPurchaseManager.instance.IsConnectd)
		{
			// The front black overlay goes up before the purchase request; when not connected, the
			// click does nothing.
			MUiController.instance.SetFrontBlackShow(true);
			AndroidInAppPurchaseManager.instance.purchase(productId);
		}
	}
	
	public override bool BuyAction()
	{
		// With 5 gems and cost 8 this returns false and changes nothing. Otherwise it spends the
		// gems, adds getCoin, saves and refreshes the coin menu.
		if (MDataSave.instance.Gem < goods.cost)
		{
			return false;
		}
		
		MDataSave.instance.Gem -= goods.cost;
		MDataSave.instance.Coin += getCoin;
		
		MDataSave.instance.SaveGame();
		
		MUiController.instance.UpdateCoinMenuData();
		
		return true;
	}
}
