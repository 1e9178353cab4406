using UnityEngine;

/// <summary>
/// Serializable holder for the infinite-mode play menu: the chosen chaser's icon and name, the
/// select error (chaser not caught yet) and the play error (no chaser chosen).
/// </summary>
[System.Serializable]
public class CInfinitePlay : object {
	
	public GameObject menu;
	public UISprite playerIcon;
	public UILabel playerName;
	public GameObject selectError;
	public GameObject playError;
	
	public void SetMenuShow(bool show)
	{
		menu.SetActive(show);
	}
	
	/// <summary>
	/// A valid choice also hides earlier errors.
	/// </summary>
	public void UpdateUIShow(string iconName , string name)
	{
		playerIcon.spriteName = iconName;
		playerName.text = name;
		selectError.SetActive(false);
		playError.SetActive(false);
	}
	
	public void ShowSelectError()
	{
		selectError.SetActive(true);
	}
	
	public void ShowPlayError()
	{
		playError.SetActive(true);
	}
}
