/*
 * Close button for the achievement menu. It hides the menu and returns to the start screen,
 * showing its buttons and the selected character again.
 */
using UnityEngine;

public class MAchiButton : MonoBehaviour
{
	// 点击按钮
	//==========================================
	private void OnClick()
	{
		CloseMenu();
	}
	//==========================================
	
	// 关闭菜单
	private void CloseMenu()
	{
		MUiController.instance.SetAchiMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
		MGameController.instance.ShowPlayerInStart();
		MGameController.instance.StartShow();
	}
}
