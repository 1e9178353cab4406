/*
 * Sets the UILabel on this object once, at Start, to the Chinese or English text of languageText,
 * chosen by MGameController.Language.
 */
using UnityEngine;

[System.Serializable]
public class LanguageText
{
	public string chineseText;
	public string englishText;
}

public enum GameLanguageType
{
	Chinese,
	English
}
		

public class AutoAdaptLanguage : MonoBehaviour 
{
	public LanguageText languageText;
	UILabel _textLabel;
	
	// Use this for initialization
	void Awake () 
	{
		_textLabel = GetComponent<UILabel>();
	}

	void Start ()
	{
		SetLanguage();
	}
	
	void SetLanguage()
	{
		// Any language other than Chinese gets the English text.
		if(MGameController.Language == GameLanguageType.Chinese)
			_textLabel.text = languageText.chineseText;
		else
			_textLabel.text = languageText.englishText;
	}
}
