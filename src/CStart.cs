/*
 * Toggles the start screen's background, menu, menu button group and mode button group by
 * activating or deactivating each GameObject; it keeps no state of its own.
 */
using UnityEngine;

[System.Serializable]
public class CStart : object {
	
	// startUI
	public GameObject startBg;
	public GameObject startMenu;
	public GameObject menusButton;
	public GameObject modeButton;
	
	public void SetBgShow(bool show)
	{
		startBg.SetActive(show);
	}
	
	public void SetMenuShow(bool show)
	{
		startMenu.SetActive(show);
	}
	
	public void SetModeButtonShow(bool show)
	{
		modeButton.SetActive(show);
	}
	
	public void SetMenuButtonShow(bool show)
	{
		menusButton.SetActive(show);
	}
}
