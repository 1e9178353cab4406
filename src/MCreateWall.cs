/*
 * On Start, puts one wall instance at every wall point, using the point's parent, local position
 * and rotation.
 */
using UnityEngine;    

/// <summary>
/// 生成墙
/// </summary>
public class MCreateWall : MonoBehaviour 
{
	public Transform wallObj;
	
	public Transform[] wallPoint;
	
	void Start()
	{
		CreateWall();
	}
	
	private void CreateWall()
	{ 
		foreach (var point in wallPoint)
		{ 
			Transform newWall = Object.Instantiate(wallObj) as Transform;
			
			// Made a sibling of the point, so the point's local values place it correctly.
			newWall.parent = point.parent;
			newWall.localPosition = point.localPosition;
			newWall.localRotation = point.localRotation;
		}
	}
}
