/*
 * Serializable inspector containers for the store panels. CGoods holds an item's name and prices,
 * and CStore shows a buy menu plus the coin and gem balance labels. The character and tool stores
 * extend CStore with their buttons and price labels, and their SetMenuShow overrides switch a menu
 * background together with the menu.
 */
using UnityEngine;


[System.Serializable]
public class CGoods : object {
	
	public LanguageText itemName;
	public int cost;
	/// <summary>
	/// A gemCost above 0 makes MPlayerGoodsItem charge gems instead of cost in coins.
	/// </summary>
	public int gemCost;
}

public abstract class CStore : object {
	
	public GameObject buyMenu;
	
	public UILabel coinLabel;
	public UILabel gemLabel;
	
	public void UpdateLabelData(int coin , int gem)
	{
		coinLabel.text = coin.ToString ();
		gemLabel.text = gem.ToString();
	}

	public virtual void SetMenuShow(bool show)
	{
		buyMenu.SetActive(show);
	}
}

/// <summary>
/// The coin and gem stores add nothing beyond CStore's menu and balance labels.
/// </summary>
[System.Serializable]
public class CBuyCoin : CStore {
}

[System.Serializable]
public class CBuyGem : CStore {
}

[System.Serializable]
public class CBuyPlyer : CStore {
	
	public GameObject menuBg;

	// unlock
	public GameObject unlock;
	public UILabel unlockLabel;
	
	// buy 
	public GameObject buyBut;
	
	// select 
	public GameObject selectBut;

	public int curSelectIndex;

	public UILabel priceLabel;

	public GameObject gemBuyBut;
	public UILabel gemPriceLabel;
	
	private void SetBuyPlayerMenuShow(bool show)
	{
		menuBg.SetActive(show);
	}

	public override void SetMenuShow(bool show)
	{
		// base shows or hides the buy menu first, then the matching background.
		base.SetMenuShow (show);
		SetBuyPlayerMenuShow (show);
	}

	public void SetUnlockUIShow(bool show)
	{
		unlock.SetActive(show);
	}
	
	public void SetBuyButtonShow(bool show)
	{
		buyBut.SetActive(show);
	}
	
	public void SetGemBuyButtonShow(bool show)
	{
		gemBuyBut.SetActive(show);
	}
	
	public void SetSelectButtonShow(bool show)
	{
		selectBut.SetActive(show);
	}
	
	public void SetUnlockInfo(string info)
	{
		unlockLabel.text = info;
	}

	public void SetPrice(int price)
	{
		priceLabel.text = price.ToString ();
	}

	public void SetGemPrice(int gemPrice)
	{
		gemPriceLabel.text = gemPrice.ToString();
	}
}

[System.Serializable]
public class CBuyTool : CStore {

	public GameObject menuBg;

	// buy 
	public GameObject buyBut;

	// select 
	public GameObject selectBut;

	public int curSelectIndex;

	public UILabel priceLabel;
	
	private void SetBuyToolMenuShow(bool show)
	{
		menuBg.SetActive(show);
	}
	
	public override void SetMenuShow(bool show)
	{
		// As in the character store, the buy menu is switched before its background.
		base.SetMenuShow (show);
		SetBuyToolMenuShow (show);
	}

	public void SetBuyButtonShow(bool show)
	{
		buyBut.SetActive(show);
	}
	
	public void SetSelectButtonShow(bool show)
	{
		selectBut.SetActive(show);
	}

	public void SetPrice(int price)
	{
		priceLabel.text = price.ToString();
	}
}
