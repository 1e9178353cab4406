/*
 * Animates a UILabel's font size along the curve. When enabled it shows the controller's current
 * combo count, and when disabled it rewinds to the starting size.
 */
using UnityEngine;

public class ExpandUILabel : ExpandUI
{
	UILabel _dataLabel;
	
	/// <summary>
	/// OnEnable runs after Awake, so _dataLabel has already been fetched.
	/// </summary>
	void OnEnable()
	{
		_dataLabel.text = "Combo\n" + MGameController.instance.ContinuePass;
	}
	
	void OnDisable ()
	{
		_curTime = 0;
		_dataLabel.fontSize = (int)aniCurve.Evaluate(_curTime);
	}
	
	void Update()
	{
		ExpandBebavior();
	}
	
	protected override void Awake ()
	{
		base.Awake();
		
		_dataLabel = GetComponent<UILabel>();
	}
	
	protected override void ExpandBebavior ()
	{
		_curTime += Time.deltaTime;
		
		_dataLabel.fontSize = (int)aniCurve.Evaluate(_curTime);
	}
}
