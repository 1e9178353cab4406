/*
 * Each time the button is enabled, it shows the revive price in gems when reviveGem is above zero
 * and in coins otherwise. A click passes true to TryRevivePlayer.
 */
using UnityEngine;

public class MReviveButton : MonoBehaviour
{
	public UILabel labelCoin;
	public GameObject spriteCoin;
	
	public UILabel labelGem;
	public GameObject spriteGem;
	
	void OnClick()
	{
		MGameController.instance.TryRevivePlayer (true);
	}
	
	void OnEnable()
	{
		if (MGameController.instance.reviveGem <= 0)
		{
			spriteCoin.SetActive(true);
			spriteGem.SetActive(false);
			labelCoin.text = MGameController.instance.reviveCoin.ToString();
		}
		else
		{
			spriteCoin.SetActive(false);
			spriteGem.SetActive(true);
			labelGem.text = MGameController.instance.reviveGem.ToString();
		}
	}
}
