/*
 * Turn point for the target: when the target enters, it is rotated and given this turn's run
 * detail, and the collider then switches off.
 */
using UnityEngine;

/// <summary>
/// Target端的转弯地点
/// </summary>
public class MTargetTurnPlace : MTurnPlace
{
	protected override void OnTriggerEnter(Collider other)
	{ 
		if (other.CompareTag(CGameTap.GAMETARGET_TAP))
		{ 
			Debug.Log(Time.timeSinceLevelLoad + " Target Trigger ");
			
			PlayerTurn(other.transform);
			
			// Disabled so the turn applies once; MTurnPlace.OnEnable turns it back on.
			_boxCol.enabled = false;		
		}
	}

	// GameTarget的碰撞逻辑
	protected override void PlayerTurn(Transform enter)
	{
		enter.rotation = Quaternion.Euler(playerRotation);
		MGameController.instance.GameTarget.SetRunDetail(runDetail);
	}
}
