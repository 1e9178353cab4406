/*
 * Frame animator for tutorial sprites. It cycles through imgName, one full cycle per
 * perCompleteTime of fixed steps, and freezes time on enable when usePauseTime is set.
 */
using UnityEngine;

public class TeachAni : MonoBehaviour
{
	private const float DEAMP_DETAIL_TIME = 0.015f;			// 每次减去的时间量
	
	public string[] imgName;							// 所有图片名称
	public float perCompleteTime;						// 完成一套动画所需的时间
	private UISprite _imgSprite;						// 设置图片的精灵

	private float _perImgChangeTime;					// 更换一次图片需要时间
	private float _curChangeImgTime;					// 距离下次切换图片还需要多久
	private int _curImgIndex;							// 当前更换的图片索引

	public bool usePauseTime = true;					// 是否使用暂停

	private void Awake()
	{
		_imgSprite = GetComponent<UISprite>();
	}

	private void Start()
	{
		_perImgChangeTime = perCompleteTime / imgName.Length;
		_curChangeImgTime = _perImgChangeTime;
	}

	private void Update()
	{
		if(_curChangeImgTime > 0)
		{
			// Uses a fixed decrement instead of Time.deltaTime, so frames keep changing while time
			// is frozen. The first name appears after one full interval.
			_curChangeImgTime -= DEAMP_DETAIL_TIME;
		}
		else
		{
			_curChangeImgTime = _perImgChangeTime;
			_imgSprite.spriteName = imgName[_curImgIndex];
			_curImgIndex++;
			_curImgIndex = _curImgIndex % imgName.Length;
		}
	}

	private void OnEnable()
	{
		if(usePauseTime)
		{
			Time.timeScale = 0;
		}
	}
}
