/*
 * Fades the UISprite on this object from alpha 1 to 0 over three seconds, then destroys its
 * GameObject.
 */
using UnityEngine;

public class AlphaImg : MonoBehaviour
{	
	float _completeTime = 3f;
	
	AnimationCurve _aniCurve;
	float _curTime;
	UISprite _imgSprite;

	void Awake()
	{
		_imgSprite = GetComponent<UISprite>();
	}
	
	void Start ()
	{
		// The curve is built in Start, so its end key uses _completeTime as it stands then.
		_aniCurve = AnimationCurve.Linear(0f, 1f, _completeTime, 0f);
	}
	
	void Update ()
	{
		_curTime += Time.deltaTime;
		
		Color tarColor = _imgSprite.color;
		_imgSprite.color = new Color(tarColor.r, tarColor.g, tarColor.b, _aniCurve.Evaluate(_curTime));
		if(_curTime > _completeTime)
			Object.DestroyObject(gameObject);
	}
}
