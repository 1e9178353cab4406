/*
 * One achievement row. UpdateData reads the current and target progress from MDataSave into fields
 * and the label. UpdateProcessImg turns their ratio into a fill bar and zero to three yellow
 * stars. At full progress it also shows either the award button or the claimed label. UpdateData
 * must run first, or the ratio uses stale values.
 */
using UnityEngine;

public class MAchiItem : MonoBehaviour
{
	private const float LEVEL_1_PERCENT = 0.3f;
	private const float LEVEL_2_PERCENT = 0.7f;

	public int achiIndex;

	public UILabel dataLabel;
	public UISprite process;				// 进度图片
	public UISprite[] stars;

	public string whiteStarName;
	public string yellowStarName;

	public GameObject awardButton;
	public GameObject gottenLabel;

	private int _curProcess;
	private int _tarProcess;
	
	// 更新数据
	public void UpdateData()
	{
		_curProcess = MDataSave.instance.GetAhiCurProcess(achiIndex);
		_tarProcess = MDataSave.instance.GetAchiTarProcess(achiIndex);
		dataLabel.text = _curProcess + "/" + _tarProcess;
	}
	
	// 更新星级图片显示
	public void UpdateProcessImg()
	{
		// Float division. For example, 24/30 = 0.8 gives two stars, 12/30 = 0.4 gives one, and
		// 6/30 = 0.2 gives none.
		float __process = _curProcess * 1.0f / _tarProcess;
		process.fillAmount = __process;
		
		// The award button and claimed label are toggled only here; below full progress they keep
		// whatever state they had.
		if(__process >= 1)
		{
			ShowStar(3, 0);
			if(MDataSave.instance.CheckAchiGet(achiIndex))
			{
				awardButton.SetActive(false);
				gottenLabel.SetActive(true);
			}
			else
			{
				awardButton.SetActive(true);
				gottenLabel.SetActive(false);
			}
		}
		else if(__process >= LEVEL_2_PERCENT)
		{
			ShowStar(2, 1);
		}
		else if(__process >= LEVEL_1_PERCENT)
		{
			ShowStar(1, 2);
		}
		else
		{
			ShowStar(0, 3);
		}
	}

	// 显示Stars
	private void ShowStar(int yellowCount, int whiteCount)
	{
		for(int i = 0; i < yellowCount; i++)
		{
			stars[i].spriteName = yellowStarName;
		}
		// Stars from index yellowCount up to index 2 turn white, so stars needs at least three
		// entries.
		for(int i = yellowCount; i < 3; i++)
		{
			stars[i].spriteName = whiteStarName;
		}
	}
}
