using UnityEngine;

/// <summary>
/// 需求在生成下一场景时，如果概率足够
/// 则生成该场景
/// </summary>
[System.Serializable]
public class CJoinInfo
{
	/// <summary>
	/// 创建的地图
	/// </summary>
	public Transform build;

	/// <summary>
	/// 概率
	/// </summary>
	public int percent;

	/// <summary>
	/// 连接两个场景的信息
	/// </summary>
	public Vector3 detail;
}
