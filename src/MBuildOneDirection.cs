/*
 * Awake points the base build at the one-direction builder before Start uses it.
 */
using UnityEngine;

/// <summary>
/// 游戏生成下一场景节点——单向
/// </summary>
public class MBuildOneDirection : MBuild 
{
	public CBuildOneDirection builds = new CBuildOneDirection();
	
	void Awake()
	{
		build = builds;
	}
}
