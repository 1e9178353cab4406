using UnityEngine;

public enum NorPlayButtonType
{
	SelectPlayer,
	Play,
	CloseMenu
}

/// <summary>
/// Normal-mode play menu button; the enum name picks the method through Invoke.
/// </summary>
public class MNorPlayButton : MonoBehaviour {
	
	public NorPlayButtonType ButtonType;
	
	// chaser chosen by a SelectPlayer button
	public int playerIndex;
	
	private void OnClick()
	{
		Invoke(ButtonType.ToString() , 0f);
	}
	
	/// <summary>
	/// Winning in normal mode unlocks the next character, so chaser i is open once character i is
	/// unlocked.
	/// </summary>
	private void SelectPlayer()
	{
		if (!MDataSave.instance.CheckCurPlayerUnlock(playerIndex))
		{
			MUiController.instance.ShowNorSelectError();
			return;
		}
		
		MGameController.instance.norTarIndex = playerIndex;
		CPlayerInfo __info = MUiController.instance.playerInfo[playerIndex];
		MUiController.instance.UpdateNorPlayUI(__info.iconName, __info.GetName());
	}
	
	private void Play()
	{
		MGameController.instance.isInfiniteMode = false;
		MUiController.instance.SetNorPlayMenuShow(false);
		MUiController.instance.SetStartMenuShow(false);
		MUiController.instance.SetStartBgShow(false);
		MGameController.instance.StopShow();
		MGameController.instance.CreateFullLevel();
		MUiController.instance.SetRunMenuShow(true);
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetNorPlayMenuShow(false);
		MUiController.instance.SetStartModeButtonShow(true);
		MGameController.instance.StartShow();
	}
}
