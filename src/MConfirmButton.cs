/*
 * Confirm dialog button that calls a method by its enum name, either closing the dialog or passing
 * the purchase to MUiController.
 */
using UnityEngine;

public enum ConfirmButtonType
{
	CloseMenu,
	ConfirmBuy
}

public class MConfirmButton : MonoBehaviour
{
	public ConfirmButtonType ButtonType;

	private void OnClick()
	{
		Invoke(ButtonType.ToString(), 0);
	}

	// 关闭确认菜单
	private void CloseMenu()
	{
		MUiController.instance.SetConfirmMenuShow(false);
	}

	// 确认购买
	private void ConfirmBuy()
	{
		MUiController.instance.ConfirmBuy();
	}
}
