using UnityEngine;

/// <summary>
/// Serializable holder for the infinite-mode play menu: the normal menu's parts, plus the play
/// error (no chaser chosen); its select error means the chaser was not caught yet.
/// </summary>
[System.Serializable]
public class CInfinitePlay : CNorPlay {
	
	public GameObject playError;
	
	/// <summary>
	/// A valid choice also hides earlier errors.
	/// </summary>
	public override void UpdateUIShow(string iconName , string name)
	{
		base.UpdateUIShow(iconName, name);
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
