using UnityEngine;

/// <summary>
/// 游戏脱衣管理
/// </summary>
[System.Serializable]
public class CChangeClothes
{
	/// <summary>
	/// 连续通过几次障碍会脱一件
	/// </summary>
	public int passWallCount; 

	/// <summary>
	/// 衣服
	/// </summary>
	public GameObject[] clothesDress;

	/// <summary>
	/// 脱下来代替的克星父节点
	/// </summary>
	public Transform clothesInstead;

	/// <summary>
	/// 脱在那个克星
	/// </summary>
	public Transform initTransform;

	/// <summary>
	/// 脱掉一件衣服
	/// </summary>
	public void TakeOffOneClothes(int wallNum)
	{ 
		// Fires only when the count equals passWallCount exactly, so a count that skips past it
		// never triggers the swap.
		if (wallNum == passWallCount)
		{
			foreach (GameObject go in clothesDress)
			{ 
				Object.DestroyObject(go);
			}

			// Spawns the replacement at initTransform's world pose without a parent, so it does
			// not follow the player.
			Object.Instantiate(clothesInstead, initTransform.position, initTransform.rotation); 
		}
	}
}
