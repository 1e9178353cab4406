/*
 * Spawns visual effects: pass-wall effects attached under a parent, self-destroying collision
 * effects, and a pooled set of multiplier displays. Only one multiplier display is shown at a
 * time, and CreateMulEffect must fill the pool before ShowMulEffect is called.
 */
using UnityEngine;

[System.Serializable]
public class CEffect
{
	/// <summary>
	/// Seconds before a collision effect is destroyed.
	/// </summary>
	private const int EFFECT_LIFE_TIME = 3;

	/// <summary>
	/// 各个重复倍数的显示
	/// </summary>
	public Transform[] muls;

	/// <summary>
	/// 产生障碍墙的效果
	/// </summary>
	public Transform[] passWalls;

	/// <summary>
	/// 人物碰撞墙的效果
	/// </summary>
	public Transform colWall;

	/// <summary>
	/// 当前显示的星号效果
	/// </summary>
	private Transform _curMulEffect;

	// 每个effect
	private System.Collections.Generic.List<Transform> _muls = new System.Collections.Generic.List<Transform>();

	/// <summary>
	/// 生成通过障碍的效果
	/// </summary>
	public void CreatePassWallEffect(Transform parent, int index)
	{
		// index chooses the prefab, and callers pass the wall pose as the index, so passWalls is
		// ordered by pose.
		Transform go = Object.Instantiate(passWalls[index]) as Transform;
		go.parent = parent;
		go.localPosition = Vector3.zero;
		go.localRotation = Quaternion.identity;
	}
	
	/// <summary>
	/// 创建障碍效果 
	/// </summary>
	public void CreateColWallEffect(Vector3 position, Vector3 rotation)
	{ 
		Transform go = Object.Instantiate(colWall, position, Quaternion.Euler(rotation)) as Transform;
		Object.DestroyObject(go.gameObject, EFFECT_LIFE_TIME);
	}
	
	/// <summary>
	/// 创建倍数的效果
	/// </summary>
	public void CreateMulEffect(Transform parent)
	{
		// Replaces the list on each call. Instances from an earlier call stay in the scene, but
		// ShowMulEffect can no longer reach them.
		_muls = new System.Collections.Generic.List<Transform>();
		
		foreach (var mul in muls)
		{ 
			Transform go = Object.Instantiate(mul) as Transform;
			go.parent = parent;
			go.localPosition = Vector3.zero;
			go.localScale = Vector3.one;
			go.localRotation = Quaternion.identity;
			// Created hidden; ShowMulEffect switches on the one it needs.
			go.gameObject.SetActive(false);
			_muls.Add(go);
		}
	}
	
	/// <summary>
	/// 显示倍数的效果
	/// 倍数至少为2时才显示
	/// </summary>
	public GameObject ShowMulEffect(int curMul)
	{ 
		// A multiplier of 1 or less hides any shown display and returns null.
		if (curMul <= 1)
		{
			if (_curMulEffect != null)
			{
				_curMulEffect.gameObject.SetActive(false);
				_curMulEffect = null;
			}
			
			return null;
		}
		
		// Displays are offset by two, so multiplier 2 uses _muls[0] and 3 uses _muls[1]; the pool
		// needs at least curMul minus 1 entries. An unchanged multiplier returns the current
		// display without toggling it.
		if (_curMulEffect != null && _curMulEffect == _muls[curMul - 2])
		{ 
			return _curMulEffect.gameObject;
		}
		
		if (_curMulEffect != null)
		{
			_curMulEffect.gameObject.SetActive(false);
		}
		
		_curMulEffect = _muls[curMul - 2];
		_curMulEffect.gameObject.SetActive(true);
		
		return _curMulEffect.gameObject;
	}
}
