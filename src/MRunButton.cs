/*
 * Handles the in-run pause menu buttons by dispatching on buttonType's name. Pausing freezes time,
 * and both restarting and going back to the menu set timeScale back to 1 first.
 */
using UnityEngine;
public enum RunButtonType
{
	PauseGame,
	ContinueGame,
	RestartGame,
	BackMenu
}

public class MRunButton : MonoBehaviour {

	public RunButtonType buttonType;
	
	private void OnClick()
	{
		Invoke(buttonType.ToString() , 0f);
	}
	
	private void PauseGame()
	{
		// With timeScale 0, Time.deltaTime is 0, so movement and coroutines driven by deltaTime
		// stop until the scale is restored.
		Time.timeScale = 0f;
		MGameController.progress = CGameProgress.RUN_PAUSE;
		MUiController.instance.SetPauseMenuShow (true);
		MUiController.instance.SetMidBlackShow (true);
	}
	
	private void ContinueGame()
	{
		// timeScale is left at 0 here: progress and the menus change, then CountDown takes over.
		MGameController.progress = CGameProgress.REAL_RUN;
		MUiController.instance.SetPauseMenuShow (false);
		MUiController.instance.CountDown();
	}
	
	private void RestartGame()
	{
		Time.timeScale = 1f;
		MUiController.instance.SetPauseMenuShow (false);
		MUiController.instance.CleanRunInfo();
		MGameController.instance.ReplayGame();
		MUiController.instance.SetRunMenuShow(false);
		MUiController.instance.SetRunMenuShow (true);
		MUiController.instance.SetMidBlackShow(false);
	}
	
	private void BackMenu()
	{
		Time.timeScale = 1f;
		MUiController.instance.SetPauseMenuShow (false);
		MUiController.instance.SetRunMenuShow (false);
		MGameController.instance.DealCurLevel ();
		MUiController.instance.SetStartMenuShow (true);
		MUiController.instance.SetStartBgShow (true);
		MUiController.instance.SetStartMenuButtonShow (true);
		MGameController.instance.ShowPlayerInStart ();
		MGameController.instance.StartShow ();
		MUiController.instance.SetMidBlackShow(false);
	}
}
