/*
 * Cycles the hint sprite through imgName, spending perCompleteTime on one full cycle.
 */
using UnityEngine;

public class GameTeachHit : GameTeach
{
	private const float DEAMP_DETAIL_TIME = 0.015f;
	
	public string[] imgName;
	private float _perImgChangeTime;
	private float _curChangeImgTime;
	private int _curImgIndex;

	private void Start()
	{
		_perImgChangeTime = perCompleteTime / imgName.Length;
		_curChangeImgTime = _perImgChangeTime;
	}

	private void Update()
	{
		if(_curChangeImgTime > 0)
		{
			// Uses a fixed step per frame instead of Time.deltaTime, so it still advances while
			// the base class holds the time scale at 0. For example, 2 over 4 images gives 0.5 per
			// image, about 34 frames each.
			_curChangeImgTime -= DEAMP_DETAIL_TIME;
		}
		else
		{
			_curChangeImgTime = _perImgChangeTime;
			_teachImg.spriteName = imgName[_curImgIndex];
			_curImgIndex++;
			_curImgIndex = _curImgIndex % imgName.Length;
		}
	}
}
