/*
 * One coin-priced tool in the store: a click makes it the UI's pending goods, previews it and
 * shows a buy, a select or no button by whether it is owned and current; BuyAction spends the
 * coins, saves and swaps buy for select.
 */
using UnityEngine;

/// <summary>
/// Tool store item, paid in coins: not bought, bought, or bought and selected.
/// </summary>
public class MToolGoodsItem : MGoodsButton {
	
	public int toolIndex;
	
	protected override void OnClick ()
	{
		MUiController.instance.ToolIndex = toolIndex;
		MUiController.instance.SetConfirmGoods(this);
		
		ShowToolUI();
	}
	
	/// <summary>
	/// A coin shortfall returns false with no change.
	/// </summary>
	public override bool BuyAction ()
	{
		// With 80 coins and a cost of 100 this returns false before anything is spent or saved.
		if (MDataSave.instance.Coin < goods.cost)
		{
			return false;
		}
		MDataSave.instance.Coin -= goods.cost;
		
		MDataSave.instance.BuySelectTool(toolIndex);
		// Saves once, after both the coin change and the purchase record are made.
		MDataSave.instance.SaveGame();
		
		MUiController.instance.SetBuyToolButtonShow(false);
		MUiController.instance.SetSelectToolButtonShow(true);
		
		MUiController.instance.UpdateToolMenuData();
		
		return true;
	}
	
	private void ShowToolUI()
	{
		MGameController.instance.ShowToolInStore(toolIndex);
		
		if (!MDataSave.instance.CheckCurToolBuy(toolIndex))
		{
			MUiController.instance.SetBuyToolButtonShow(true);
			MUiController.instance.SetSelectToolButtonShow(false);
			MUiController.instance.UpdateToolPrice();
		}
		else if (MDataSave.instance.ToolIndex != toolIndex)
		{
			MUiController.instance.SetBuyToolButtonShow(false);
			MUiController.instance.SetSelectToolButtonShow(true);
		}
		else
		{
			MUiController.instance.SetBuyToolButtonShow(false);
			MUiController.instance.SetSelectToolButtonShow(false);
		}
	}
}
