using UnityEngine;

public enum InfinitePlayButtonType
{
	SelectPlayer,
	Play,
	CloseMenu
}

/// <summary>
/// Infinite-mode play menu button; the enum name picks the method through Invoke.
/// </summary>
public class MInfinitePlayButton : MonoBehaviour {
	
	public InfinitePlayButtonType ButtonType;
	
	// chaser chosen by a SelectPlayer button
	public int playerIndex;
	
	private void OnClick()
	{
		Invoke(ButtonType.ToString() , 0f);
	}
	
	/// <summary>
	/// Chaser i is open once it has been caught, that is once character i + 1 is unlocked.
	/// </summary>
	private void SelectPlayer()
	{
		if (!MDataSave.instance.CheckCurPlayerUnlock(playerIndex + 1))
		{
			MUiController.instance.ShowInfinateSelectError();
			return;
		}
		
		MGameController.instance.infiTarIndex = playerIndex;
		CPlayerInfo __info = MUiController.instance.playerInfo[playerIndex];
		MUiController.instance.UpdateInfinitePlayUI(__info.iconName, __info.GetName());
	}
	
	/// <summary>
	/// Nothing starts until a chaser has been chosen (infiTarIndex starts at -1).
	/// </summary>
	private void Play()
	{
		if (MGameController.instance.infiTarIndex < 0)
		{
			MUiController.instance.ShowInfinatePlayError();
			return;
		}
		
		MGameController.instance.isInfiniteMode = true;
		MUiController.instance.SetInfinitePlayMenuShow(false);
		MUiController.instance.SetStartMenuShow(false);
		MUiController.instance.SetStartBgShow(false);
		MGameController.instance.StopShow();
		MGameController.instance.CreateFullLevel();
		MUiController.instance.SetRunMenuShow(true);
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetInfinitePlayMenuShow(false);
		MUiController.instance.SetStartModeButtonShow(true);
		MGameController.instance.StartShow();
	}
}
