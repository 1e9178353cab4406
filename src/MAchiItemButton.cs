/*
 * Achievement reward button. A click invokes the method named by ButtonType, which adds awardCount
 * coins or gems, marks the achievement claimed, saves, and redraws the row.
 */
using UnityEngine;

public enum AchiButtonType
{
	GetCoin,
	GetGem
}

public class MAchiItemButton : MonoBehaviour
{
	public MAchiItem achiItem;
	public int awardCount;
	public AchiButtonType ButtonType;

	private void OnClick()
	{
		// Calling by name needs each enum member to match a method name on this class exactly.
		Invoke(ButtonType.ToString(), 0);
	}

	// 领取金币
	private void GetCoin()
	{
		MDataSave.instance.AddCoin(awardCount);
		MDataSave.instance.CompleteCurAchi(achiItem.achiIndex);
		MDataSave.instance.SaveGame();
		achiItem.UpdateData();
		achiItem.UpdateProcessImg();
	}

	// 领取钻石
	private void GetGem()
	{
		MDataSave.instance.AddGem(awardCount);
		MDataSave.instance.CompleteCurAchi(achiItem.achiIndex);
		MDataSave.instance.SaveGame();
		achiItem.UpdateData();
		achiItem.UpdateProcessImg();
	}
}
