/*
 * Dispatches each start-screen button to the private method named by buttonType. The methods swap
 * between the main button group, the mode buttons and the menus. The achievement and play-mode
 * menus call StopShow, while the store and settings menus leave the show running. The ranking
 * button opens the Google Play leaderboard UI directly.
 */
using UnityEngine;

public enum StartButtonType {
	CloseModeMenu,
	ShowRankMenu,
	ShowLevel,
	ShowSetMenu,
	ShowBuyPlayerMenu,
	ShowAchiMenu,
	ShowNorPlayMenu,
	ShowInfinitePlayMenu
}
public class MStartButton : MonoBehaviour {

	public StartButtonType buttonType;
	
	private void OnClick()
	{	
		// If buttonType has no method of the same name, Invoke logs an error instead of running
		// anything, so enum members and method names must stay in step.
		Invoke(buttonType.ToString() , 0f);
	}
	
	private void CloseModeMenu()
	{
		MUiController.instance.SetStartMenuButtonShow (true);
		MUiController.instance.SetStartModeButtonShow (false);
	}
	
	private void ShowRankMenu()
	{
		GooglePlayManager.instance.showLeaderBoardsUI();
	}
	
	private void ShowLevel()
	{
		MUiController.instance.SetStartMenuButtonShow (false);
		MUiController.instance.SetStartModeButtonShow (true);
	}
	
	private void ShowSetMenu()
	{
		MUiController.instance.SetSetMenuShow (true);
		MUiController.instance.SetStartMenuButtonShow (false);
	}
	
	private void ShowBuyPlayerMenu()
	{
		MUiController.instance.SetBuyPlayerMenuShow (true);
		MUiController.instance.SetStartMenuButtonShow (false);
		MUiController.instance.UpdatePlayerMenuData();
		MUiController.instance.SetUnlockPlayerInfoShow(false);
		MUiController.instance.SetBuyPlayerButtonShow(false);
		MUiController.instance.SetSelectPlayerButtonShow(false);
		// Opens the character store on the saved player, with the unlock info and both action
		// buttons hidden until an item is clicked.
		MGameController.instance.ShowPlayerInStore(MDataSave.instance.PlayerIndex);
	}
	
	private void ShowAchiMenu()
	{
		MUiController.instance.SetAchiMenuShow(true);
		MUiController.instance.SetStartMenuButtonShow (false);
		MUiController.instance.UpdateAchiShow();
		MGameController.instance.StopShow();
	}
	
	private void ShowNorPlayMenu()
	{
		MUiController.instance.SetNorPlayMenuShow(true);
		MUiController.instance.SetStartModeButtonShow(false);
		MGameController.instance.StopShow();
	}
	
	private void ShowInfinitePlayMenu()
	{
		MUiController.instance.SetInfinitePlayMenuShow(true);
		MUiController.instance.SetStartModeButtonShow(false);
		MGameController.instance.StopShow();
	}
}
