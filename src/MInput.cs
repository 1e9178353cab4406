using UnityEngine;

public enum GameInputType
{
	none,
	moveLeft,
	moveRight,
	changePose
}

/// <summary>
/// Turns a press and release into a lane move or a pose change. OnClick and OnPress are NGUI event
/// callbacks on this object.
/// </summary>
public class MInput : MonoBehaviour
{
	const int _maxChangePosDistance = 5;
	const float MOVE_DISTANCE_PERCENT_OF_SCREEN = 0.2f;

	Vector3 _downPosition = Vector3.zero;
	Vector3 _upPosition = Vector3.zero;

	int _minMoveDistance;
	
	void Start()
	{
		CalMinMoveDistance();
	}

	/// <summary>
	/// When targeting by mouse, OnClick detect left mousebutton
	/// </summary>
	void OnClick()
	{
		// Clicks only change pose when move input is off; with move input on, OnPress handles
		// every gesture instead.
		if(MGameController.instance.UseMoveInput == true)
			return ;
		// Input is ignored while progress is below 70; the level start coroutines set it to 50.
		if(MGameController.progress < CGameProgress.REAL_RUN)
			return ;

		MGameController.instance.GamePlayer.MoveAndPose(GameInputType.changePose);
	}
	/// <summary>
	/// When targeting by finger, OnPress detect left mousebutton
	/// </summary>
	/// <param name="isPress">If set to <c>true</c> is press.</param>
	void OnPress(bool isPress)
	{
		if(MGameController.instance.UseMoveInput == false)
			return ;
		if(MGameController.progress < CGameProgress.REAL_RUN)
			return ;

		if(isPress == true)
			_downPosition = Input.mousePosition;
		else 
		{
			_upPosition = Input.mousePosition;
			GameInputType inputType = CheckInputType();
			MGameController.instance.GamePlayer.MoveAndPose(inputType);
		}
	}

	void CalMinMoveDistance()
	{
		// Example: on a 1080-pixel-wide screen a swipe must travel more than 216 pixels
		// horizontally.
		_minMoveDistance = (int)(Screen.width * MOVE_DISTANCE_PERCENT_OF_SCREEN);
	}

	/// <summary>
	/// Gets the type of the input.
	/// </summary>
	/// <returns>The input type.</returns>
	public GameInputType GetInputType()
	{
		if(Input.GetMouseButtonDown(0) == true)
			_downPosition = Input.mousePosition;
		if(Input.GetMouseButtonUp(0) == true)
		{
			_upPosition = Input.mousePosition;
			return CheckInputType();
		}

		return GameInputType.none;
	}

	/// <summary>
	/// Checks the type of the input.
	/// </summary>
	public GameInputType CheckInputType()
	{
		Vector3 subVec = _upPosition - _downPosition;

		// A horizontal drift between 5 pixels and the swipe threshold returns none, as does a
		// swipe while move input is off.
		if(subVec.x > _minMoveDistance)
		{
			if(MGameController.instance.UseMoveInput == true)
				return GameInputType.moveRight;
		}
		else if(subVec.x < -_minMoveDistance)
		{
			if(MGameController.instance.UseMoveInput == true)
				return GameInputType.moveLeft;
		}
		else if(Mathf.Abs(subVec.x) < _maxChangePosDistance)
		{
			if(MGameController.instance.UsePoseInput == true)
				return GameInputType.changePose;
		}

		return GameInputType.none;
	}
}
