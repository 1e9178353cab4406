/*
 * Over 2.5 seconds the object grows from scale 1 to 6 and slides down local y from -0.07 to -2,
 * then it is destroyed.
 */
using UnityEngine;

public class MUfoRight : MonoBehaviour 
{
	const float MAX_SCALE = 6;
	const float LIFE_TIME = 2.5f;

	const float INIT_POSITION = -0.07f;
	const float END_POSITION = -2f;
	
	float _curTime;
	
	AnimationCurve _scaleCur;
	AnimationCurve _posCur;
	
	void Start()
	{
		// Destruction is scheduled using the same LIFE_TIME that the curves span.
		Object.DestroyObject(gameObject, LIFE_TIME);
		
		_scaleCur = AnimationCurve.Linear(0f, 1f, LIFE_TIME, MAX_SCALE);
		_posCur = AnimationCurve.Linear(0f, INIT_POSITION, LIFE_TIME, END_POSITION);
	}
	
	void Update () 
	{
		_curTime += Time.deltaTime;
		transform.localScale = Vector3.one * _scaleCur.Evaluate(_curTime);
		transform.localPosition = new Vector3(0f, _posCur.Evaluate(_curTime), 0f);
	}
}
