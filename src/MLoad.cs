/*
 * Loading screen. CLoad fills a sprite linearly from 0 to 1 over completeTime seconds, and MLoad
 * drives it each frame. When loading ends, MLoad starts the menu display, shows the start UI, sets
 * progress to START_MENU and destroys the background and itself. SetAniCurve must run before
 * UpdateProgress, which Start makes sure of.
 */
using UnityEngine;

[System.Serializable]
public class CLoad
{
	public GameObject loadBg;
	public UISprite loadSprite;
	private AnimationCurve _aniCurve;
	private float _curTime;
	public float completeTime = 3;
	
	public void SetAniCurve()
	{
		_aniCurve = AnimationCurve.Linear(0, 0, completeTime, 1);
	}
	
	public bool UpdateProgress()
	{
		_curTime += Time.deltaTime;
		loadSprite.fillAmount = _aniCurve.Evaluate(_curTime);
		// The comparison is strictly greater, so with a completeTime of 3 loading ends on the
		// first frame past 3 seconds.
		if(_curTime > completeTime)
		{
			return true;
		}
		return false;
	}
}

public class MLoad : MonoBehaviour
{
	private bool _endLoad;
	
	public CLoad load = new CLoad();
	
	public bool EndLoad
	{
		get
		{
			return _endLoad;
		}
	}

	private void Start()
	{
		load.SetAniCurve();
		MGameController.progress = CGameProgress.GAME_LOAD;
	}
	
	private void Update()
	{
		_endLoad = load.UpdateProgress();
		if(_endLoad)
		{
			EndAction();
		}
	}
	
	private void EndAction()
	{
		MGameController.instance.StartShow();
		MGameController.instance.ShowPlayerInStart();
		MUiController.instance.SetStartBgShow(true);
		MUiController.instance.SetStartMenuShow(true);
		MGameController.progress = CGameProgress.START_MENU;
		DestroyObject(load.loadBg);
		DestroyObject(gameObject);
	}
}
