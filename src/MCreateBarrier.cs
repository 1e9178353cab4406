/*
 * On Start, places barriers at each barrier point. Two of the three lanes are chosen by shuffling,
 * and each gets a randomly chosen barrier prefab offset into its lane.
 */
using UnityEngine;

/// <summary>
/// 地图障碍生成器
/// </summary>
public class MCreateBarrier : MonoBehaviour 
{
	/// <summary>
	/// 障碍生成的位置
	/// </summary>
	public Transform[] barrierPoints;
	
	/// <summary>
	/// 障碍左边的位置
	/// </summary>
	public Vector3 leftPosition; 
	
	/// <summary>
	/// 障碍的中间
	/// </summary>
	public Vector3 centerPosition; 
	
	/// <summary>
	/// 障碍右边的位置
	/// </summary>
	public Vector3 rightPosition;
	
	public Transform[] barriers;

	void Start()
	{
		CreateBarrier();
	}
	
	private void CreateBarrier()
	{ 
		// 生成数据
		foreach (var barrierPoint in barrierPoints)
		{ 
			// 打乱三个值，用作当每个障碍点生成带障碍的数组
			int[] arrPos = new int[] { 0, 1, 2 };
			
			// Shuffles the lane indices so the two lanes chosen below are random.
			arrPos = UpsetArray(arrPos);
			
			// 生成带障碍墙的i位置
			for (int index = 0; index < 2; ++index)
			{	
				// The prefab index is 0 to 2, so barriers needs at least three entries.
				CreateOneBarrier(Random.Range(0, 3),
								arrPos[index], barrierPoint);
			}
		}
	}
	
	private void CreateOneBarrier(int index, int posIndex, Transform point)
	{
		Transform tempBarrier = Instantiate(barriers[index]) as Transform;
		tempBarrier.parent = transform;
		// Lane 0 uses the left offset, lane 1 the center offset, and lane 2 the right offset.
		if (posIndex == 0)
		{
			tempBarrier.localPosition = point.localPosition + leftPosition;
		}
		else if (posIndex == 1)
		{
			tempBarrier.localPosition = point.localPosition + centerPosition;
		}
		else
		{
			tempBarrier.localPosition = point.localPosition + rightPosition;
		}
		
		tempBarrier.localRotation = point.localRotation;
	}
	
	private int[] UpsetArray(int[] arr)
	{ 
		// Swaps each slot with a random slot, working in place; the same array is returned.
		for (int i = 0; i < arr.Length; ++i)
		{
			int index = Random.Range(0, arr.Length);
			
			int temp = arr[i];
			arr[i] = arr[index];
			arr[index] = temp;
		}
		
		return arr;
	}
}
