/*
 * Fetches its sprite in Awake, then removes only this component in Start.
 */
using UnityEngine;

public class MAutoAdaptImg:MonoBehaviour
{			
	public UIPanel plane;

	UISprite _imgSprite;
	
	void Awake()
	{
		_imgSprite = GetComponent<UISprite>();
	}
	
	void Start () 
	{
		Destroy(this);
	}
}
