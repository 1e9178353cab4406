/*
 * Switches the settings panel and swaps the music and sound sprites between the two configured
 * sprite names. true picks turnOnImgName and false picks turnOffImgName.
 */
using UnityEngine;

[System.Serializable]
public class CSet {

	// setMenu
	public GameObject settingMenu;
	
	public UISprite musicSprite;
	public UISprite audioSprite;

	public string turnOnImgName;
	public string turnOffImgName;
	
	public void SetSetMenuShow(bool show)
	{
		settingMenu.SetActive(show);
	}
	
	public void SetMuiscUI(bool isOn)
	{
		musicSprite.spriteName = isOn ? turnOnImgName : turnOffImgName;
	}
	
	public void SetAudioUI(bool isOn)
	{
		audioSprite.spriteName = isOn ? turnOnImgName : turnOffImgName;
	}
}
