/*
 * Scales the transform uniformly by the curve each frame and deactivates endHitObj once the
 * curve's end time has passed. Disabling rewinds the scale to the curve's first value.
 */
using UnityEngine;

public class ExpandUIImg : ExpandUI
{
	public GameObject endHitObj;	
	
	void Update ()
	{
		ExpandBebavior();
	}
	
	protected override void ExpandBebavior()
	{
		_curTime += Time.deltaTime;
		
		transform.localScale = Vector3.one * aniCurve.Evaluate(_curTime);
		
		if(_curTime > _endTime && endHitObj != null)
			endHitObj.SetActive(false);
	}
	
	void OnDisable()
	{
		_curTime = 0;
		transform.localScale = Vector3.one * aniCurve.Evaluate(_curTime);
	}
}
