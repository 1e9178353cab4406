/*
 * One character slot in the store. On enable it paints itself as locked, purchasable or owned, and
 * a purchasable slot shows gems when gemCost is above zero and coins otherwise. A click makes it
 * the pending confirm goods and sets the store buttons, and BuyAction charges the price and
 * records the purchase. Both state checks go through MDataSave, with the unlock check before the
 * bought check.
 */
using UnityEngine;

public class MPlayerGoodsItem : MGoodsButton {
	
	public int playerIndex;

	public LanguageText unlockText;
	
	// lock
	public UI2DSprite spriteLock;
	
	// sPlayer
	public UISprite spriteCharacter;

	// price
	public UISprite spritePrice;
	
	public UILabel labelPrice;

	public UISprite spriteGem;
	
	public UILabel labelGemPrice;

	void OnEnable()
	{
		// labelPrice is filled before the branches but stays visible only in the coin price case;
		// the "$" prefix is literal text.
		labelPrice.text = "$" + goods.cost;
		
		if (!MDataSave.instance.CheckCurPlayerUnlock(playerIndex))
		{
			spriteLock.gameObject.SetActive(true);
			spritePrice.gameObject.SetActive(false);
			spriteCharacter.color = Color.gray;
		}
		else if (!MDataSave.instance.CheckCurPlayerBuy(playerIndex))
		{
			spriteLock.gameObject.SetActive(false);
			spritePrice.gameObject.SetActive(true);

			// A gemCost above 0 makes gems the only currency, matching BuyAction. For example,
			// gemCost 0 with cost 500 shows the coin label reading $500.
			if (goods.gemCost > 0)
			{
				spriteGem.gameObject.SetActive(true);
				labelGemPrice.gameObject.SetActive(true);
				labelGemPrice.text = goods.gemCost.ToString();
				labelPrice.gameObject.SetActive(false);
			}
			else
			{
				spriteGem.gameObject.SetActive(false);
				labelGemPrice.gameObject.SetActive(false);
				labelPrice.gameObject.SetActive(true);
			}
			spriteCharacter.color = Color.white;
		}
		else
		{
			spriteLock.gameObject.SetActive(false);
			spritePrice.gameObject.SetActive(false);
			spriteCharacter.color = Color.white;
		}
	}

	protected override void OnClick ()
	{
		// PlayerIndex is set here so that a later SelectPlayer click reads this slot's index.
		MUiController.instance.PlayerIndex = playerIndex;
		MUiController.instance.SetConfirmGoods(this);
		
		ShowPlayerUI();
	}
	
	public override bool BuyAction ()
	{
		// The gem price takes precedence when set: with 30 gems and gemCost 50 this returns false
		// without changes. Coins are checked only when gemCost is 0 or less.
		if (goods.gemCost > 0)
		{
			if (MDataSave.instance.Gem < goods.gemCost)
			{
				return false;
			}
			MDataSave.instance.Gem -= goods.gemCost ;
		}
		else
		{
			if (MDataSave.instance.Coin < goods.cost)
			{
				return false;
			}
			
			MDataSave.instance.Coin -= goods.cost ;
		}

		// After the charge, the purchase is recorded and saved, and the select button replaces the
		// buy button.
		MDataSave.instance.BuySelectPlayer(playerIndex);
		MDataSave.instance.SaveGame();
		
		MUiController.instance.SetBuyPlayerButtonShow(false);
		MUiController.instance.SetSelectPlayerButtonShow(true);
		
		MUiController.instance.UpdatePlayerMenuData();
		
		return true;
	}
	
	private void ShowPlayerUI()
	{
		MGameController.instance.ShowPlayerInStore (playerIndex);
		
		if (!MDataSave.instance.CheckCurPlayerUnlock(playerIndex))
		{
			MUiController.instance.SetUnlockPlayerInfoShow (true);	
			MUiController.instance.SetBuyPlayerButtonShow(false);
			MUiController.instance.SetSelectPlayerButtonShow(false);
			
			string __text = MGameController.Language == GameLanguageType.Chinese ? unlockText.chineseText : unlockText.englishText;
			MUiController.instance.SetUnlockPlayerInfo(__text);
		}
		else if (!MDataSave.instance.CheckCurPlayerBuy(playerIndex))
		{
			MUiController.instance.SetUnlockPlayerInfoShow(false);
			MUiController.instance.SetBuyPlayerButtonShow(true);
			MUiController.instance.SetSelectPlayerButtonShow(false);
			MUiController.instance.UpdatePlayerPrice();
		}
		else if(MDataSave.instance.PlayerIndex != playerIndex)
		{
			MUiController.instance.SetUnlockPlayerInfoShow(false);
			MUiController.instance.SetBuyPlayerButtonShow(false);
			MUiController.instance.SetSelectPlayerButtonShow(true);
		}
		else
		{
			MUiController.instance.SetUnlockPlayerInfoShow(false);
			MUiController.instance.SetBuyPlayerButtonShow(false);
			MUiController.instance.SetSelectPlayerButtonShow(false);
		}
	}
}
