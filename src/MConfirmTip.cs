/*
 * Hides its game object about one second after each enable, or immediately when clicked.
 */
using UnityEngine;

public class MConfirmTip : MonoBehaviour {
	
	private const float END_SHOW_TIME = 1.0f;
	
	private float _curTime;
	
	// Update is called once per frame
	void Update () {
		if (_curTime > 0.0f) {
			_curTime -= Time.deltaTime;
		} else {
			gameObject.SetActive(false);
		}
	}
	
	void OnEnable()
	{
		_curTime = END_SHOW_TIME;
	}
	
	void OnClick()
	{
		gameObject.SetActive(false);
	}
}
