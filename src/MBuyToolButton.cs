/*
 * Mirrors the character store's dispatch for the tool store. ButtonType's name picks a private
 * handler, which swaps panels, refreshes store data and updates the preview through the two
 * controller singletons.
 */
using UnityEngine;

public enum BuyToolButtonType
{
	CloseMenu,
	ToGemMenu,
	ToPlayerMenu,
	ShowBuyConfirm,
	SelectTool,
	ToCoinMenu
}

public class MBuyToolButton : MonoBehaviour {

	public BuyToolButtonType ButtonType;
	
	private void OnClick()
	{
		Invoke(ButtonType.ToString() , 0f);
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetBuyToolMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
		MGameController.instance.ShowPlayerInStart();

	}
	
	private void ToGemMenu()
	{
		MUiController.instance.SetBuyToolMenuShow(false);
		MUiController.instance.SetBuyGemMenuShow(true);
		MUiController.instance.UpdateGemMenuData();
		MGameController.instance.StopShow();
	}
	
	/// <summary>
	/// Switching to the character store previews the saved player and clears the unlock info and
	/// both action buttons. This matches what ShowBuyPlayerMenu in MStartButton does when the store
	/// opens from the start screen.
	/// </summary>
	private void ToPlayerMenu()
	{
		MUiController.instance.SetBuyToolMenuShow(false);
		MUiController.instance.SetBuyPlayerMenuShow(true);
		MUiController.instance.UpdatePlayerMenuData();
		MGameController.instance.ShowPlayerInStore(MDataSave.instance.PlayerIndex);
		MUiController.instance.SetUnlockPlayerInfoShow(false);
		MUiController.instance.SetBuyPlayerButtonShow(false);
		MUiController.instance.SetSelectPlayerButtonShow(false);
	}
	
	private void ShowBuyConfirm()
	{
		MUiController.instance.SetConfirmMenuShow(true);
	}
	
	/// <summary>
	/// Commits MUiController.ToolIndex as the chosen tool and saves at once, hiding the select
	/// button because that tool is now the selected one.
	/// </summary>
	private void SelectTool()
	{
		
		MUiController.instance.SetSelectToolButtonShow(false);
		MDataSave.instance.SelectTool(MUiController.instance.ToolIndex);
		MDataSave.instance.SaveGame();
	}
	
	private void ToCoinMenu()
	{
		MUiController.instance.SetBuyCoinMenuShow(true);
		MUiController.instance.SetBuyToolMenuShow(false);
		MUiController.instance.UpdateCoinMenuData();
		MGameController.instance.StopShow();
	}
}
