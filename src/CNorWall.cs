/*
 * Builds a wall whose pose is rolled at random; on collision it spawns the collided-wall prefab
 * matching that pose.
 */
using UnityEngine;

[System.Serializable]
public class CNorWall : CWall
{ 
	public CNorWall() 
	{ }
	
	public void RandomPoseType()
	{
		// The integer range excludes 4, so only the first four pose values are rolled.
		poseType = (PlayerPoseAniType)Random.Range(0, 4);
	}
	
	/// <summary>
	/// 碰撞墙
	/// </summary>
	public override Transform CollideWall(Transform insTransform)
	{
		// colWalls is indexed by pose and needs an entry for each of the four rolled poses.
		Transform go = Object.Instantiate(colWalls[(int)poseType]) as Transform;
		go.parent = insTransform.parent;
		go.localPosition = insTransform.localPosition;
		go.localRotation = insTransform.localRotation;
		
		return go;
	}
}
