/*
 * Slides the hint from startPosition toward endPosition again and again, jumping back to the start
 * after each perCompleteTime of fixed steps.
 */
using UnityEngine;

public class GameTeachSlide : GameTeach
{
	private const float DEAMP_DETAIL_TIME = 0.02f;

	public Vector3 startPosition;
	public Vector3 endPosition;

	private float _curTime;
	private float _slideSpeed;

	private void Start()
	{
		_curTime = perCompleteTime;
		_transform.localPosition = startPosition;
		// Speed uses only the x distance. For example, x from 0 to 200 over 2 gives a speed of
		// 100, which moves 2 units per 0.02 step. MoveTowards caps each step, so the hint stops at
		// endPosition.
		_slideSpeed = Mathf.Abs((endPosition - startPosition).x) / perCompleteTime;
	}

	private void Update()
	{
		if(_curTime > 0)
		{
			// Uses a fixed step instead of Time.deltaTime, so the hint keeps moving while time is
			// frozen.
			_curTime -= DEAMP_DETAIL_TIME;
			_transform.localPosition = Vector3.MoveTowards(_transform.localPosition, 
			                                               endPosition, _slideSpeed * DEAMP_DETAIL_TIME);
		}
		else
		{
			_curTime = perCompleteTime;
			_transform.localPosition = startPosition;
		}
	}
}
