using UnityEngine;

/// <summary>
/// Serializable holder for the normal-mode play menu: the chosen chaser's icon and name, and the
/// error shown when a locked chaser is chosen.
/// </summary>
[System.Serializable]
public class CNorPlay : object {
	
	public GameObject menu;
	public UISprite playerIcon;
	public UILabel playerName;
	public GameObject selectError;
	
	public void SetMenuShow(bool show)
	{
		menu.SetActive(show);
	}
	
	/// <summary>
	/// A valid choice also hides an earlier select error.
	/// </summary>
	public virtual void UpdateUIShow(string iconName , string name)
	{
		playerIcon.spriteName = iconName;
		playerName.text = name;
		selectError.SetActive(false);
	}
}
