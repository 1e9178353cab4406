/*
 * Trigger area that advances the game stage once. The flag decides whether it waits for the
 * player, starting the real run, or for the target, starting the player run.
 */
using UnityEngine;

/// <summary>
/// 开始区域
/// 开始区域只存在两个，一个是触碰到角色会开始整个场景，一个是触碰到GameTarget会开始踏板
/// </summary>
public class MStartArea : MonoBehaviour 
{
	public bool startGamePlayerArea;
	
	void OnTriggerEnter(Collider other)
	{
		// The flag picks which tag this area responds to; any other contact is ignored.
		if (other.CompareTag(CGameTap.GAMETARGET_TAP) && !startGamePlayerArea)
		{
			GameTargerEnter();
		}
		else if (other.CompareTag(CGameTap.GAMEPLAYER_TAP) && startGamePlayerArea)
		{
			GamePlayerEnter();
		}
	}
	
	// 表示为比赛开始
	void GamePlayerEnter()
	{
		// 设置当前游戏阶段为开始比赛
		MGameController.progress = CGameProgress.REAL_RUN;
		
		// Deactivating makes the area fire only once.
		gameObject.SetActive(false);
	}
	
	// 表示为开始迷惑
	void GameTargerEnter()
	{
		// 设置当前游戏阶段为初始化目标
		MGameController.progress = CGameProgress.PLAYER_RUN;
		
		gameObject.SetActive(false);
	}
}
