/*
 * Player-side turn point. On entry it hands the player and target the turn's run detail and
 * rotation and repositions both. When random turns are enabled it also prepares a wall. On exit it
 * randomly activates one follow-up turn and disables its collider.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// 随机放置的拐角
/// 里面含有百分比
/// </summary>
[System.Serializable]
public class CTurnPlaceRandom
{
	public GameObject turn;
	
	/// <summary>
	/// Threshold compared against a 0 to 99 roll; the smallest threshold at or above the roll wins.
	/// </summary>
	public int percent;
}

/// <summary>
/// Player端的转弯地点
/// </summary>
public class MPlayerTurnPlace : MTurnPlace
{ 
	/// <summary>
	/// 是否开启随机
	/// </summary>
	public bool doRandom;

	/// <summary>
	/// 可以随机的拐角
	/// </summary>
	public CTurnPlaceRandom[] randomTurns;

	/// <summary>
	/// 障碍物节点
	/// </summary>
	public GameObject wall;
	
	protected override void OnTriggerEnter(Collider other)
	{ 
		if (other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{ 
			Debug.Log(Time.timeSinceLevelLoad + " Player Trigger ");
			
			PlayerTurn(other.transform);
			
			// With randomisation enabled, the controller's DealWall runs before this point's wall
			// is shown.
			if (doRandom)
			{
				MGameController.instance.DealWall();
				wall.SetActive(true);
			}
		}
	}
	
	void OnTriggerExit(Collider other)
	{ 
		if (other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{
			RandomShowTrun(); 

			// The random turn is chosen before the collider is disabled, so the exit happens once
			// until the point is enabled again.
			_boxCol.enabled = false;
		}
	}

	// 角色碰撞逻辑
	protected override void PlayerTurn(Transform enter)
	{
		MGameController.instance.GamePlayer.SetRunDetail(runDetail);
		
		SetGamePlayerPosition(enter);
	}

	// 设置Player的坐标
	private void SetGamePlayerPosition(Transform gPlayer)
	{
		// The target gets the same rotation and run detail as the player so both follow the new
		// direction.
		MGameController.instance.GameTarget.transform.rotation = Quaternion.Euler(playerRotation);
		MGameController.instance.GameTarget.SetRunDetail(runDetail);
		
		gPlayer.rotation = Quaternion.Euler(playerRotation);
		// The player is placed at distance 0 in its lane. The target is placed CurDistance ahead,
		// measured from the player.
		gPlayer.localPosition = MGameController.instance.CalTargetMovePosition(runDetail, MGameController.instance.GamePlayer.PosType, gPlayer, 0);
					
		Transform target = MGameController.instance.CurTarget;
		
		target.localPosition = MGameController.instance.CalTargetMovePosition(runDetail, 
						MGameController.instance.GameTarget.PosType, gPlayer, MGameController.instance.CurDistance); 

		// Both wall flags are cleared after the turn.
		MGameController.instance.GameTarget.hadSeeWall = false;	
		MGameController.instance.GamePlayer.hadSeeWall = false;	
	}
	
	// 随机显示拐弯
	private void RandomShowTrun()
	{ 
		if (!doRandom)
		{
			return;
		}
		
		// The roll is 0 to 99. With thresholds 40 and 100, a roll of 55 selects the 100 entry. A
		// threshold of 99 or more matches every roll.
		int percent = Random.Range(0, 100);
		Debug.Log("Random " + percent);
		
		var result = from turn in randomTurns
					 where (turn.percent >= percent)
					 orderby turn.percent ascending
					 select turn;
			
		// DealTurn runs before the chosen turn object is activated.
		MGameController.instance.DealTurn();
		result.ToList()[0].turn.SetActive(true);
	}
}
