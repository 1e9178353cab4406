/*
 * Routes a click on a coin-store button to the private method named by ButtonType through Invoke,
 * so each enum member must match a method name exactly.
 */
using UnityEngine;

public enum BuyCoinButtonType
{
	ToGemMenu,
	CloseMenu
}

public class MBuyCoinButton : MonoBehaviour {

	public BuyCoinButtonType ButtonType;
	
	void OnClick()
	{
		Invoke(ButtonType.ToString() , 0);
	}
	
	private void CloseMenu()
	{
		// Progress at or before START_MENU returns to the start screen and its player preview.
		// Otherwise the method only hides the menu and passes false to TryRevivePlayer.
		if (MGameController.progress <= CGameProgress.START_MENU)
		{
			MUiController.instance.SetBuyCoinMenuShow (false);
			MUiController.instance.SetStartMenuButtonShow (true);
			MGameController.instance.ShowPlayerInStart ();
			MGameController.instance.StartShow ();
		}
		else
		{
			MUiController.instance.SetBuyCoinMenuShow(false);
			MGameController.instance.TryRevivePlayer(false);
		}
	}
	
	private void ToGemMenu()
	{
		MUiController.instance.SetBuyGemMenuShow(true);
		MUiController.instance.SetBuyCoinMenuShow (false);
		MUiController.instance.UpdateGemMenuData();
	}
}
