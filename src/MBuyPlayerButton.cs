/*
 * Dispatches clicks in the character store by ButtonType's name to a private handler. The handlers
 * switch panels through MUiController and the stage preview through MGameController. Moving to the
 * gem or coin store calls StopShow. Closing restores the start buttons and the player preview.
 */
using UnityEngine;
public enum BuyPlayerButtonType
{
	CloseMenu,
	ToGemMenu,
	ToBuyToolMenu,
	ShowBuyConfirm,
	SelectPlayer,
	ToCoinMenu
}
public class MBuyPlayerButton : MonoBehaviour {
	
	public BuyPlayerButtonType ButtonType;
	
	private void OnClick()
	{
		Invoke(ButtonType.ToString() , 0f);
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetBuyPlayerMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
		MGameController.instance.ShowPlayerInStart();
	}
	
	private void ToGemMenu()
	{
		MUiController.instance.SetBuyGemMenuShow(true);
		MUiController.instance.SetBuyPlayerMenuShow(false);
		MUiController.instance.UpdateGemMenuData();
		MGameController.instance.StopShow();
	}
	
	/// <summary>
	/// Previews the currently saved tool and opens with both the buy and the select button hidden.
	/// </summary>
	private void ToBuyToolMenu()
	{
		MUiController.instance.SetBuyPlayerMenuShow (false);
		MUiController.instance.SetBuyToolMenuShow (true);
		MUiController.instance.UpdateToolMenuData ();
		MGameController.instance.ShowToolInStore(MDataSave.instance.ToolIndex);
		MUiController.instance.SetBuyToolButtonShow(false);
		MUiController.instance.SetSelectToolButtonShow(false);
	}
	
	private void ShowBuyConfirm()
	{
		MUiController.instance.SetConfirmMenuShow(true);
	}

	/// <summary>
	/// Hides the select button, then stores and saves MUiController.PlayerIndex, which
	/// MPlayerGoodsItem.OnClick sets when a player slot is clicked.
	/// </summary>
	private void SelectPlayer()
	{
		MUiController.instance.SetSelectPlayerButtonShow(false);
		MDataSave.instance.SelectPlayer(MUiController.instance.PlayerIndex);
		MDataSave.instance.SaveGame();
	}
	
	private void ToCoinMenu()
	{
		MUiController.instance.SetBuyCoinMenuShow(true);
		MUiController.instance.SetBuyPlayerMenuShow (false);
		MUiController.instance.UpdateCoinMenuData();
		MGameController.instance.StopShow();
	}
}
