/*
 * Turns a mouse press and release into a game input. The horizontal travel between press and
 * release decides between a left or right move, a pose change, or nothing, and controller flags
 * can switch the move and pose inputs off.
 */
using UnityEngine;

/// <summary>
/// 游戏输入
/// </summary>
[System.Serializable]
public class CInput
{
	/// <summary>
	/// 判断为变换形态的最大移动距离
	/// </summary>
	private const int _maxChangePosDistance = 5;

	/// <summary>
	/// 判断为移动的距离占屏幕宽度的比例
	/// </summary>
	private const float MOVE_DISTANCE_PERCENT_OF_SCREEN = 0.25f;

	/// <summary>
	/// A quarter of the screen width, computed once at construction; for an 800 px wide screen this
	/// is 200.
	/// </summary>
	private int _minMoveDistance;
	private Vector3 _downPosition = Vector3.zero;
	private Vector3 _upPosition = Vector3.zero;

	public CInput()
	{
		CalMinMoveDistance();
	}

	// 计算最小移动距离
	private void CalMinMoveDistance()
	{
		_minMoveDistance = (int)(Screen.width * MOVE_DISTANCE_PERCENT_OF_SCREEN);
	}

	/// <summary>
	/// 获取输入类型
	/// </summary>
	public GameInputType GetInputType()
	{
		if (Input.GetMouseButtonDown(0))
		{
			_downPosition = Input.mousePosition;
		}

		if (Input.GetMouseButtonUp(0))
		{
			_upPosition = Input.mousePosition;

			// A result is returned only on the release frame; every other frame gives none.
			return CheckInputType();
		}

		return GameInputType.none;
	}

	/// <summary>
	/// 根据按下和抬起的位置判断输入类型
	/// </summary>
	public GameInputType CheckInputType()
	{
		// Only horizontal travel counts; vertical movement is ignored.
		float distance = (_upPosition - _downPosition).x;

		if (distance > _minMoveDistance)
		{
			// A long swipe with move input disabled gives none rather than falling through to a
			// pose change.
			if (MGameController.instance.UseMoveInput)
			{
				return GameInputType.moveRight;
			}
		}
		else if (distance < -_minMoveDistance)
		{
			if (MGameController.instance.UseMoveInput)
			{
				return GameInputType.moveLeft;
			}
		}
		else if (Mathf.Abs(distance) < _maxChangePosDistance && MGameController.instance.UsePoseInput)
		{
			return GameInputType.changePose;
		}

		return GameInputType.none;
	}
}
