using UnityEngine;

/// <summary>
/// 游戏信息节点
/// </summary>
[System.Serializable]
public class CCreateAward
{
	/// <summary>
	/// Gap in seconds between two awards in one burst.
	/// </summary>
	private const float PER_CREATE_TIME = 0.15f;

	/// <summary>
	/// 创建的物体
	/// </summary>
	public Transform award;

	/// <summary>
	/// 停留时间
	/// </summary>
	public float waitTime;

	/// <summary>
	/// 最小等待创建时间
	/// </summary>
	public float minCreateTime;

	/// <summary>
	/// 最大等待创建时间
	/// </summary>
	public float maxCreateTime;

	/// <summary>
	/// 最少个数
	/// </summary>
	public int minCoin;

	/// <summary>
	/// 最大个数
	/// </summary>
	public int maxCoin;

	private float _curWaitTime;
	private float _perCreateTime;
	private int _curCoin;

	/// <summary>
	/// 创建气球
	/// </summary>
	/// <param name="point">位置</param>
	public void CreateAward(Transform point)
	{ 
		// During the initial wait the burst size is re-rolled every frame; only the last roll is
		// used.
		if (waitTime > 0)
		{
			waitTime -= Time.deltaTime;
			// Random.Range with ints excludes the maximum, so maxCoin itself is never picked;
			// equal min and max give minCoin.
			_curCoin = Random.Range(minCoin, maxCoin);
			return;
		}

		if (_curWaitTime > 0)
		{
			_curWaitTime -= Time.deltaTime;
		}
		else
		{ 
			if (_curCoin > 0)
			{
				if (_perCreateTime > 0)
				{
					_perCreateTime -= Time.deltaTime;
				}
				else
				{
					// Spawns one award per PER_CREATE_TIME until the burst is used up; each lives
					// 5 seconds.
					Transform ins = Object.Instantiate(award) as Transform;
					ins.position = point.position;
		
					_curCoin--;
					_perCreateTime = PER_CREATE_TIME;

					Object.DestroyObject(ins.gameObject, 5);
				}	
			}
			else
			{
				// After a burst ends, wait a random time and roll a new burst size.
				_curWaitTime = Random.Range(minCreateTime, maxCreateTime);
				_curCoin = Random.Range(minCoin, maxCoin);
			}
		}
	}
}
