/*
 * Wall holder whose Clean destroys children without MNorWall and reactivates MNorWall children.
 */
using UnityEngine;

/// <summary>
/// 游戏墙柱生成
/// </summary>
public class MWallParent : MonoBehaviour 
{
	void OnEnable()
	{ 
	}
	
	private void Clean()
	{ 
		// childCount is read once. Destroying is deferred until the end of the frame, so child
		// indices stay valid during the loop.
		for (int childCount = transform.childCount, index = 0; index < childCount; ++index)
		{
			GameObject go = transform.GetChild(index).gameObject;
			
			MNorWall wall = go.GetComponent<MNorWall>();
			
			if (wall == null)
			{
				Object.DestroyObject(go);
			}
			else
			{
				go.SetActive(true);
			}
		}
	}
}
