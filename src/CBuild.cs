/*
 * Chains track pieces one after another: each new piece is instantiated under a parent and offset
 * from the static curEndBuild, which subclasses then set to the new piece. Subclasses decide
 * between straight and turning pieces, and weighted tables of CJoinInfo choose the prefab.
 */
using UnityEngine;
using System.Linq;

/// <summary>
/// 生成下一场景
/// </summary>
public abstract class CBuild
{
	public CJoinInfo[] straightJoins;

	/// <summary>
	/// Shared by every builder instance, so whichever piece was created last is the anchor for the
	/// next one.
	/// </summary>
	public static Transform curEndBuild;

	/// <summary>
	/// 生成下一场景
	/// </summary>
	public abstract void CreateNextBuild(int curBuildCount, int maxBuildCount, int turnPercent, Transform parent);
	
	/// <summary>
	/// 创建拐弯的场景
	/// </summary>
	/// <returns>The turn build.</returns>
	protected abstract Transform CreateTrunBuild(Transform parent);

	/// <summary>
	/// 连接下一个场次
	/// </summary>
	protected void JoinNextBuild(Transform nextBuild, Vector3 detail)
	{
		// Only positions the piece; curEndBuild is not changed here, so the caller must store the
		// returned piece as the new end.
		nextBuild.localPosition = curEndBuild.localPosition + detail;
	}
	
	protected Transform NorCreateNextBuild(int turnPercent, Transform parent)
	{
		// The roll is 0 to 99, and a turn is chosen when it is at most turnPercent; turnPercent 30
		// gives a turn on 31 of 100 rolls.
		int value = Random.Range(0, 100);
		
		if (value > turnPercent)
		{
			return CreateStraightBuild(parent);
		}
		else
		{
			return CreateTrunBuild(parent);
		}
	}

	protected Transform CreateStraightBuild(Transform parent)
	{
		return GetNextBuild(straightJoins, parent);
	}
	
	protected Transform GetNextBuild(CJoinInfo[] jInfos, Transform parent)
	{ 
		CJoinInfo ji = GetNextBuildInfo(jInfos);
		
		return CreateBuild(ji, parent);
	}

	protected Transform CreateBuild(CJoinInfo jInfo, Transform parent)
	{
		Transform tempBuild = Object.Instantiate(jInfo.build) as Transform;
		tempBuild.parent = parent;
		
		JoinNextBuild(tempBuild, jInfo.detail);
		
		return tempBuild;
	}
	
	protected CJoinInfo GetNextBuildInfo(CJoinInfo[] infos)
	{ 
		// Picks the entry with the smallest percent that is at least the roll. With percents 30,
		// 70 and 100, a roll of 50 selects the 70 entry. An entry with percent 99 or more matches
		// every roll.
		int percent = Random.Range(0, 100);

		var result = from j in infos
					 where (j.percent >= percent)
					 orderby j.percent ascending
					 select j;
		
		return result.ToList()[0];
	}
}
