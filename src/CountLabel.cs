using UnityEngine;

/// <summary>
/// Counts 3, 2, 1 while the game is frozen (holding while the run is paused), then restores the
/// time scale and hides itself and the middle black.
/// </summary>
public class CountLabel : MonoBehaviour {
	
	private const float DEAMP_DETAIL_TIME = 0.015f;		// time taken off each frame
	private const float PER_NUMBER_TIME = 1.0f;			// time each number stays
	private const int START_NUMBER = 3;					// first number shown
	
	private UILabel _countLabel;
	
	private float _curTime;								// time left for the current number
	private int _curNumber;								// number on show
	
	private void Awake()
	{
		_countLabel = GetComponent<UILabel>();
	}
	
	/// <summary>
	/// (Re)starts the count from 3; called after the object is activated.
	/// </summary>
	public void StartCount()
	{
		_curNumber = START_NUMBER;
		_curTime = PER_NUMBER_TIME;
		_countLabel.text = _curNumber.ToString();
	}
	
	private void Update()
	{
		// Holds while the run is paused; ContinueGame starts the count again.
		if (MGameController.progress == CGameProgress.RUN_PAUSE)
		{
			return;
		}
		
		// Counts down by a fixed step instead of deltaTime, since timeScale is 0 meanwhile.
		if (_curTime > 0)
		{
			_curTime -= DEAMP_DETAIL_TIME;
			return;
		}
		
		_curNumber--;
		if (_curNumber > 0)
		{
			_curTime = PER_NUMBER_TIME;
			_countLabel.text = _curNumber.ToString();
		}
		else
		{
			Time.timeScale = 1;
			MUiController.instance.SetMidBlackShow(false);
			gameObject.SetActive(false);
		}
	}
}
