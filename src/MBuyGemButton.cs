/*
 * Dispatches gem-store clicks by ButtonType's name. Closing always returns to the start screen,
 * unlike the coin store, which checks game progress first.
 */
using UnityEngine;

public enum BuyGemButtonType
{
	CloseMenu,
	ToCoinMenu
}

public class MBuyGemButton : MonoBehaviour {

	public BuyGemButtonType ButtonType;
	
	void OnClick()
	{
		Invoke(ButtonType.ToString() , 0);
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetBuyGemMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
		MGameController.instance.ShowPlayerInStart();
		MGameController.instance.StartShow();
	}
	
	private void ToCoinMenu()
	{
		MUiController.instance.SetBuyCoinMenuShow(true);
		MUiController.instance.SetBuyGemMenuShow(false);
		MUiController.instance.UpdateCoinMenuData();

	}
}
