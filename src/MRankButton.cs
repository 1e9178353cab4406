/*
 * Close button for the ranking menu. It hides the menu and returns to the start screen with its
 * buttons and the selected character shown.
 */
using UnityEngine;

public enum RankButtonType
{
	CloseMenu
}

public class MRankButton : MonoBehaviour
{
	public RankButtonType ButtonType;

	private void OnClick()
	{
		Invoke(ButtonType.ToString(), 0);
	}

	private void CloseMenu()
	{
		MUiController.instance.SetRankMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
		MGameController.instance.ShowPlayerInStart();
		MGameController.instance.StartShow();
	}
}
