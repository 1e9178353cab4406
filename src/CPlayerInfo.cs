using UnityEngine;

/// <summary>
/// One chaser's icon sprite name and name text, shown in the play menus; indexed by chaser.
/// </summary>
[System.Serializable]
public class CPlayerInfo : object {
	
	public string iconName;
	public LanguageText playerName;
	
	/// <summary>
	/// Any language other than Chinese gets the English text.
	/// </summary>
	public string GetName()
	{
		return MGameController.Language == GameLanguageType.Chinese ? playerName.chineseText : playerName.englishText;
	}
}
