/*
 * Abstract base for tutorial hints. On Awake it caches the sprite and transform. While enabled it
 * freezes time if pauseTimeInTeach is set, and when disabled it sets the time scale back to 1.
 */
using UnityEngine;

public abstract class GameTeach : MonoBehaviour
{
	public bool pauseTimeInTeach = true;
	public float perCompleteTime = 2;				// 完成一系列操作所需的时间

	protected UISprite _teachImg;
	protected Transform _transform;

	protected void Awake()
	{
		_teachImg = GetComponent<UISprite>();
		_transform = transform;
	}

	protected void OnEnable()
	{
		if(pauseTimeInTeach)
		{
			Time.timeScale = 0;
		}
	}

	protected void OnDisable()
	{
		Time.timeScale = 1;
	}
}
