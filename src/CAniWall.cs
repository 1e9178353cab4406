/*
 * Builds a wall whose pose is assigned by the caller; on collision it spawns a replacement wall
 * with the same parent, local position and rotation.
 */
using UnityEngine;

/// <summary>
/// 人物动画墙
/// </summary>
[System.Serializable]
public class CAniWall : CWall
{
	public CAniWall()
	{ }
	
	/// <summary>
	/// 设置动画形态
	/// </summary>
	/// <param name="poseType">形态类型.</param>
	public void SetPoseType(PlayerPoseAniType poseType)
	{
		this.poseType = poseType;
	}

	/// <summary>
	/// 碰撞墙
	/// </summary>
	public override Transform CollideWall(Transform insTransform)
	{
		// The first collided-wall prefab is used whatever poseType holds, so colWalls needs at
		// least one entry.
		Transform go = Object.Instantiate(colWalls[0]) as Transform;
		go.parent = insTransform.parent;
		go.localPosition = insTransform.localPosition;
		go.localRotation = insTransform.localRotation;

		return go;
	}
}
