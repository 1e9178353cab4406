/*
 * After each enable, squashes the object's local z scale from 5 to 0 over half a second, then
 * deactivates it. The x and y scales stay at 1.
 */
using UnityEngine;

public class ShrinkModel : MonoBehaviour 
{
	float _completeTime = 0.5f;
	float _initSize = 5f;
	
	AnimationCurve _aniCurve;
	float _curTime;

	void Awake ()
	{
		_aniCurve = AnimationCurve.Linear(0f, _initSize, _completeTime, 0f);
	}

	void OnEnable()
	{
		// Resetting here lets the effect replay each time the object is enabled again.
		_curTime = 0;
		Vector3 tarVec3 = new Vector3(1f, 1f, _aniCurve.Evaluate(_curTime));
		transform.localScale = tarVec3;
	}
	
	void Update () 
	{
		_curTime += Time.deltaTime;
		Vector3 tarVec3 = new Vector3(1f, 1f, _aniCurve.Evaluate(_curTime));
		transform.localScale = tarVec3;
		if(_curTime > _completeTime)
			gameObject.SetActive(false);
	}
}
