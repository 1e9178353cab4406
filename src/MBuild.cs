/*
 * A track-piece behaviour: on Start it can mark itself as the chain's first end and asks its
 * builder for the next piece. When the player leaves it, it requests another piece, speeds up the
 * run and destroys itself.
 */
using UnityEngine;

/// <summary>
/// 游戏生成下一场景
/// </summary>
public class MBuild : MonoBehaviour 
{
	public CBuild build;

	public bool firstBuild;

	protected virtual void Start()
	{
		// Must run before CreateNextBuild so the first piece is already the anchor for the next
		// one.
		SetFirstBuild();
		
		CreateNextBuild();
	}
	
	protected virtual void OnTriggerEnter(Collider other)
	{ 
		if (other.CompareTag(CGameTap.GAMEPLAYER_TAP) || other.CompareTag(CGameTap.GAMETARGET_TAP))
		{
			// Reparents the player or target under this piece as they enter it.
			other.transform.parent = transform;
		}
	}
	
	protected virtual void OnTriggerExit(Collider other)
	{ 
		if (other.CompareTag(CGameTap.GAMEPLAYER_TAP))
		{ 
			// 加速
			MGameController.instance.CreateNextBuild();
			MGameController.instance.AddRunSpeed();
	
			Object.DestroyObject(gameObject);
		}
	}

	protected void SetFirstBuild()
	{ 
		if (!firstBuild)
		{
			return;
		}
		
		CBuild.curEndBuild = transform;
	}
	
	public void CreateNextBuild()
	{ 
		build.CreateNextBuild(MGameController.instance.CurBuildCount, 
							  MGameController.instance.MaxBuildCount,
							  MGameController.instance.TurnPercent,
							  MGameController.instance.curAssLevel);
	}
}
