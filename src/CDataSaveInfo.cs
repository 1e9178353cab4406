using System;

/// <summary>
/// Saved totals of currency and score.
/// </summary>
[Serializable]
public class CDataSaveInfo
{
	public int coin;			// 游戏中的金币
	public int gem;				// 游戏中的钻石
	public int score;			// 历史最高分
	public int gameCount;		// 玩游戏的次数，开始界面中使用
}
