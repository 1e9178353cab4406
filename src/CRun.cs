/*
 * Holds the run HUD, revive, score, pause, ruler and pose panels and changes them only through
 * SetActive and label text. SetMenuShow always calls CleanInfo before showing or hiding the run
 * menu. A run therefore starts at zero score and zero coins, with the saved best score and three
 * life icons.
 */
using UnityEngine;

[System.Serializable]
public class CRun : object {
	
	//  run menu 
	public GameObject runMenu;
	public UILabel scoreLabel;
	public UILabel coinLabel;
	public UILabel maxScoreLabel;
	public GameObject[] lifes;
	public GameObject combox;
	
	// revive 
	public GameObject revive;
	
	// score 
	public GameObject score;
	
	// pause 
	public GameObject pauseMenu;
	
	//  prepare img
	public Transform[] smileImgs;
	
	public Transform sImgParent;
	
	// distance 
	public GameObject disScale;
	
	//pose teach 
	public GameObject poseTeach;
	
	/// <summary>
	/// Clones the prefab at smileImgs[index] under sImgParent. It then resets local position,
	/// rotation and scale, so the copy sits at the parent's origin whatever its own transform.
	/// </summary>
	public void CreateSmileImg(int index)
	{
		Transform newSmile = Object.Instantiate(smileImgs[index]) as Transform;
		newSmile.parent = sImgParent;
		newSmile.localPosition = Vector3.zero;
		newSmile.localRotation = Quaternion.identity;
		newSmile.localScale = Vector3.one;
	}
	
	public void SetScoreShow(bool show)
	{
		score.SetActive(show);
	}
	
	public void SetReviveShow(bool show)
	{
		revive.SetActive(show);
	}
	
	public void SetMenuShow(bool show)
	{
		CleanInfo();
		runMenu.SetActive(show);
	}
	
	public void UpdateScore(int score)
	{
		scoreLabel.text = score.ToString();
	}
	
	public void UpdateCoin(int coin)
	{
		coinLabel.text = coin.ToString();
	}
	
	/// <summary>
	/// Shows the new record when curScore is above maxScore, and otherwise the points still needed.
	/// For example, 80 against 100 reads 20, and a tie reads 0.
	/// </summary>
	public void UpdateMaxScore(int curScore , int maxScore)
	{
		if (curScore > maxScore)
		{
			maxScoreLabel.text = curScore.ToString();
		}
		else
		{
			maxScoreLabel.text = (maxScore - curScore).ToString();
		}
	}
	
	public void CleanInfo()
	{
		scoreLabel.text = "0";
		coinLabel.text = "0";
		maxScoreLabel.text = MDataSave.instance.Score.ToString();
		SetLife (3);
	}
	
	/// <summary>
	/// num must lie between 0 and lifes.Length. The first num icons are turned on and the rest off,
	/// so num 2 with 3 icons shows icons 0 and 1.
	/// </summary>
	public void SetLife(int num)
	{
		for (int index = 0 ; index < num ; index ++)
		{
			lifes[index].SetActive(true);
		}
		
		for (int index = num , length = lifes.Length ; index < length ; index ++)
		{
			lifes[index].SetActive(false);
		}
	}
	
	public void ShowCombo()
	{
		combox.SetActive(true);
	}
	
	public void SetPasueMenuShow(bool show)
	{
		pauseMenu.SetActive(show);
	}
}
