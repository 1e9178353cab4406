/*
 * Builds the next track piece in a single turning direction, counts it with the game controller
 * and stores it as the new chain end, stopping once the build cap is reached.
 */
using UnityEngine;

/// <summary>
/// 生成单向下一个场景
/// 只会向左或者向右生成
/// </summary>
[System.Serializable]
public class CBuildOneDirection : CBuild
{
	public CJoinInfo[] turnJoins;

	/// <summary>
	/// 生成下一场景
	/// </summary>
	public override void CreateNextBuild(int curBuildCount, int maxBuildCount, int turnPercent, Transform parent)
	{ 
		// 判断是否超过最高生成的场景数量
		if (curBuildCount >= maxBuildCount)
		{
			// At or past the cap nothing is created, and AddOneBuild is not called.
			return;
		}
		
		// 详细的生成场景规则
		if (straightJoins.Length == 0 || straightJoins == null)
		{
			// With no straight pieces a turn is forced. CreateTrunBuild falls back to straight if
			// turnJoins is also empty.
			curEndBuild = CreateTrunBuild(parent);
		}
		else if (turnJoins.Length == 0 || turnJoins == null)
		{
			curEndBuild = CreateStraightBuild(parent);
		}
		else
		{
			// Both tables are filled, so turnPercent decides.
			curEndBuild = NorCreateNextBuild(turnPercent, parent);
		}
		
		MGameController.instance.AddOneBuild();
	}
	
	protected override Transform CreateTrunBuild(Transform parent)
	{ 
		if (turnJoins.Length > 0 && turnJoins != null)
		{
			return GetNextBuild(turnJoins, parent);
		}
		else
		{
			return CreateStraightBuild(parent);
		}
	}
}
