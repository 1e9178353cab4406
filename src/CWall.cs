using UnityEngine;

/// <summary>
/// 墙
/// </summary>
public abstract class CWall
{
	/// <summary>
	/// 墙的形态
	/// </summary>
	public PlayerPoseAniType poseType;

	/// <summary>
	/// 碰撞后的墙
	/// </summary>
	public Transform[] colWalls;

	/// <summary>
	/// 碰撞墙
	/// </summary>
	public abstract Transform CollideWall(Transform insTransform);
}
