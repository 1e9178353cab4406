/*
 * Achievement panel set up in the Inspector. It toggles the menu and stores the item rows, then
 * writes the count and score labels. Each row reloads its saved data before redrawing its stars,
 * since UpdateProcessImg reads what UpdateData stored.
 */
using UnityEngine;

[System.Serializable]
public class CAchievement
{
	public GameObject achiMenu;
	public UILabel countLabel;
	public UILabel scoreLabel;

	public MAchiItem[] items;

	// 设置成就是否显示
	public void SetMenuShow(bool show)
	{
		achiMenu.SetActive(show);
	}

	// 设置成就
	public void SetItems(MAchiItem[] items)
	{
		this.items = items;
	}

	// 更新数据显示
	public void UpdateDataShow(int count, int score)
	{
		countLabel.text = count.ToString();
		scoreLabel.text = score.ToString();
		foreach(MAchiItem item in items)
		{
			item.UpdateData();
			item.UpdateProcessImg();
		}
	}
}
