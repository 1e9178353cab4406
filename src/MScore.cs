/*
 * Plays the end-of-run results on enable. A coroutine counts the score up, lights stars by
 * SaveMul, shows the record tip and counts coins up. Only then does it update the progress
 * entries, coins, best score and play count, and save. lockBg stays active for the whole sequence.
 * The record check runs before SetScore stores the new score.
 */
using UnityEngine;
using System.Collections;

public class MScore : MonoBehaviour {
	
	private const float COMPLETE_SCORE_TIME = 1.5f;
	private const float PER_START_TIME = 0.3f;
	private const float COMPLETE_COIN_TIME = 1.5f;
	private const float APPEND_TIME = 0.1f;
	
	public GameObject lockBg;

	public GameObject honorTip;
	
	public UILabel scoreLabel;
	public UILabel coinLabel;

	public UISprite[] stars;
	public string whiteStarName;
	public string yellowStarName;

	void OnEnable()
	{	
		coinLabel.text = "0";
		scoreLabel.text = "0";
		foreach (UISprite sprite in stars)
		{
			sprite.spriteName = whiteStarName;
		}
		honorTip.SetActive(false);
		StartCoroutine (ScoreAni());
	}
		
	private IEnumerator ScoreAni()
	{
		lockBg.SetActive(true);
		System.GC.Collect();
		// APPEND_TIME keeps the loop running 0.1 s past the curve's last key, so the label settles
		// on the final score.
		float __endScoreTime = COMPLETE_SCORE_TIME + APPEND_TIME;
		float __scoreTime = 0f;
		
		float __curScore = 0f;
		
		AnimationCurve __scoreCurve = AnimationCurve.Linear (0f , 0.0f , COMPLETE_SCORE_TIME , MGameController.instance.CurScore);
		
		while (__scoreTime < __endScoreTime)
		{
			__curScore = __scoreCurve.Evaluate(__scoreTime);
			
			scoreLabel.text= ((int)__curScore).ToString();
			
			__scoreTime += Time.deltaTime;
			
			yield return 0;
		}
		
		// SaveMul of 5 or more gives 3 stars, from 3 up to 5 gives 2, from 2 up to 3 gives 1, and
		// below 2 gives none. SaveMul 4 lights stars 0 and 1, 0.3 s apart.
		int __starNum = 0;
		if (MGameController.instance.SaveMul >= 5)
		{
			__starNum = 3;
		}
		else if (MGameController.instance.SaveMul >= 3)
		{
			__starNum = 2;
		}
		else if (MGameController.instance.SaveMul >= 2)
		{
			__starNum = 1;
		}
		
		int __curNum = 0;
		while (__curNum < __starNum)
		{
			stars[__curNum].spriteName = yellowStarName;
			
			__curNum ++;
			yield return new WaitForSeconds(PER_START_TIME);
		}
		if (MGameController.instance.CurScore > MDataSave.instance.Score)
		{
			honorTip.SetActive(true);
		}

		// The coin total is rounded up: 7 coins at multiplier 1.5 give 10.5, shown as 11.
		int __allCoin = Mathf.CeilToInt(MGameController.instance.CurCoin * MGameController.instance.CoinMul);
		float __coinSpeed = __allCoin / COMPLETE_COIN_TIME;
		
		float __endCoinTime = COMPLETE_COIN_TIME + APPEND_TIME;
		float __curCoin = 0;
		
		// MoveTowards at total/1.5 per second reaches the total by 1.5 s, and the extra 0.1 s lets
		// the label land on it.
		while(__endCoinTime > 0)
		{
			__curCoin = Mathf.MoveTowards(__curCoin , __allCoin, __coinSpeed * Time.deltaTime);
			coinLabel.text = ((int)__curCoin).ToString();
			
			__endCoinTime -= Time.deltaTime;
			
			yield return 0;
		}
		
		yield return 0;
		
		MDataSave.instance.AddAchiCurProcess(5, MGameController.instance.PassCount);
		MDataSave.instance.AddAchiCurProcess(0, MGameController.instance.PassCount);
		MDataSave.instance.AddAchiCurProcess(1, MGameController.instance.PassCount);
		
		MDataSave.instance.AddAchiCurProcess(2, MGameController.instance.CurCoin);
		MDataSave.instance.AddAchiCurProcess(3, MGameController.instance.CurCoin);
		MDataSave.instance.AddAchiCurProcess(4, MGameController.instance.CurCoin);
		
		// Only a three-star run adds one to entries 6, 7 and 8.
		if (__starNum == 3)
		{
			MDataSave.instance.AddAchiCurProcess(6, 1);
			MDataSave.instance.AddAchiCurProcess(7, 1);
			MDataSave.instance.AddAchiCurProcess(8, 1);
		}
		
		// AddCoin receives the displayed total.
		MDataSave.instance.AddCoin(__allCoin);
		MDataSave.instance.SetScore(MGameController.instance.CurScore);
		
		MDataSave.instance.Count ++;
		
		MDataSave.instance.SaveGame();

		lockBg.SetActive(false);
	}
}
