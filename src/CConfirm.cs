/*
 * Purchase confirmation dialog. SetGoods stores the goods button and shows its Chinese or English
 * name. ConfirmBuy then asks that button to buy, hides the dialog and shows a success or failure
 * tip. SetGoods must run before ConfirmBuy, because both read goodsButton.
 */
using UnityEngine;

[System.Serializable]
public class CConfirm
{
	public GameObject confirmMenu;
	public UILabel goodsName;
	public GameObject successTip;
	public GameObject failureTip;
	
	[HideInInspector]
	public MGoodsButton goodsButton;				// 当前要购买的物品
	
	// 设置按钮是否显示
	public void SetConfirmMenuShow(bool show)
	{
		confirmMenu.SetActive(show);
	}

	// 设置当前要购买的物品
	public void SetGoods(MGoodsButton goodsButton, GameLanguageType langType)
	{
		this.goodsButton = goodsButton;					// 将物品按钮保存下来
		UpdateGoodsName(langType);							// 更新物品按钮内容
	}

	// 显示购买成功界面
	private void ShowSuccessTip()
	{
		successTip.SetActive(true);
	}

	// 显示购买失败界面
	private void ShowFailureTip()
	{
		failureTip.SetActive(true);
	}

	// 更改商品的名称
	private void UpdateGoodsName(GameLanguageType langType)
	{
		// Every language other than Chinese shows the English name.
		if(langType == GameLanguageType.Chinese)
		{
			goodsName.text = goodsButton.goods.itemName.chineseText;
		}
		else 
		{
			goodsName.text = goodsButton.goods.itemName.englishText;
		}
	}

	// 点击了购买按钮
	public void ConfirmBuy()
	{
		// The dialog closes whether or not the purchase succeeds; the result only picks which tip
		// is shown.
		bool __hadBuy = goodsButton.BuyAction();

		confirmMenu.SetActive(false);
		if(__hadBuy)
		{
			ShowSuccessTip();
		}
		else
		{
			ShowFailureTip();
		}
	}
}
