/*
 * Builds the next track piece, which can turn either left or right, counts it and stores it as the
 * new chain end. When the turn tables are empty it falls back to straight pieces.
 */
using UnityEngine;

/// <summary>
/// 生成双向下一个场景
/// 会向左和向右生成
/// </summary>
[System.Serializable]
public class CBuildTwoDirection : CBuild
{
	public CJoinInfo[] leftJoins;

	public CJoinInfo[] rightJoins;

	/// <summary>
	/// 生成下一场景
	/// </summary>
	public override void CreateNextBuild(int curBuildCount, int maxBuildCount, int turnPercent, Transform parent)
	{
		// 判断是否超过最高生成的场景数量
		if (curBuildCount >= maxBuildCount)
		{
			return;
		}
		
		// 详细的生成场景规则
		if (straightJoins.Length == 0 || straightJoins == null)
		{
			curEndBuild = CreateTrunBuild(parent);
		}
		else if ((leftJoins.Length == 0 || leftJoins == null) && 
				 (rightJoins.Length == 0 || rightJoins == null))
		{
			curEndBuild = CreateStraightBuild(parent);
		}
		else
		{
			curEndBuild = NorCreateNextBuild(turnPercent, parent);
		}
		
		MGameController.instance.AddOneBuild();
	}
	
	protected override Transform CreateTrunBuild(Transform parent)
	{ 
		// A coin flip prefers left or right. If the preferred side is empty the other side is
		// used, and a straight piece is used if both are empty. Each side is therefore picked
		// about half the time when both have entries.
		if (Random.value > 0.5f)
		{
			if (leftJoins.Length == 0 || leftJoins == null)
			{
				if (rightJoins.Length == 0 || rightJoins == null)
				{
					return CreateStraightBuild(parent); 
				}

				return GetNextBuild(rightJoins, parent); 
			}
			else
			{
				return GetNextBuild(leftJoins, parent); 
			}
		}
		else
		{
			if (rightJoins.Length == 0 || rightJoins == null)
			{
				if (leftJoins.Length == 0 || leftJoins == null)
				{
					return CreateStraightBuild(parent); 
				}

				return GetNextBuild(leftJoins, parent); 
			}	
			else
			{
				return GetNextBuild(rightJoins, parent); 
			}
		}
	}
}
