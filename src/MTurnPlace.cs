/*
 * Base for turn points. It caches the box collider, re-enables it on each enable and records this
 * point's coordinate on the turning axis in the run detail. Subclasses handle the trigger and the
 * turn itself.
 */
using UnityEngine;

/// <summary>
/// 每个转弯地点
/// </summary>
public abstract class MTurnPlace : MonoBehaviour
{
	/// <summary>
	/// 跑道详细
	/// </summary>
	public CRunDetail runDetail;

	/// <summary>
	/// 动物旋转角度
	/// </summary>
	public Vector3 playerRotation; 

	/// <summary>
	/// 推箱交触碰
	/// </summary>
	protected BoxCollider _boxCol;

	void Awake()
	{
		// Cached in Awake because OnEnable uses it straight away.
		_boxCol = GetComponent<BoxCollider>();
	}

	void OnEnable()
	{
		_boxCol.enabled = true;

		// Stores this point's x or z world coordinate, chosen by turnCoorIsX, as the run's center
		// line.
		runDetail.centerCoordinate = runDetail.turnCoorIsX ? gameObject.transform.position.x : gameObject.transform.position.z; 
	}

	protected abstract void OnTriggerEnter(Collider other);

	protected abstract void PlayerTurn(Transform enter);
}
