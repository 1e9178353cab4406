/*
 * On Awake, picks one random name from imgName for the loading background sprite; Random.Range
 * excludes the upper bound.
 */
using UnityEngine;

public class MLoadBg : MonoBehaviour
{
	public string[] imgName;
	private UISprite _imgSprite;

	private void Awake()
	{
		_imgSprite = GetComponent<UISprite>();
		_imgSprite.spriteName = imgName[Random.Range(0, imgName.Length)];
	}
}
