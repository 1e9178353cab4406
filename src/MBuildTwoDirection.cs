/*
 * Awake points the base build at the two-direction builder before Start uses it.
 */
using UnityEngine;

/// <summary>
/// 游戏生成下一场景节点——双向
/// </summary>
public class MBuildTwoDirection : MBuild 
{
	public CBuildTwoDirection builds = new CBuildTwoDirection();
	
	void Awake()
	{
		build = builds;
	}
}
