/*
 * Revive countdown. On enable it hides the hint and starts a ring animation. If the revive hint
 * was seen before, the ring fills once over three seconds, then the panel hides and the game ends.
 * Otherwise it shows the hint, marks it seen, and loops the ring until the object is disabled.
 */
using UnityEngine;
using System.Collections;

public class MRevive : MonoBehaviour
{
	private const float COMPLETE_ANI_TIME = 3f; 		// 完成进度动画需要的时间
	public UISprite aniRing;
	public GameObject teach;

	private void OnEnable()
	{
		teach.SetActive(false);
		StartCoroutine(ReviveAni());
	}
	
	// 复活的动画，此方法固定执行3秒
	IEnumerator ReviveAni()
	{
		float curPercent = 0;							// 当前在圆圈中的位置，值在0到1之间
		if(MDataSave.instance.ReviveTeach)
		{
			Debug.Log("ReviveAni " + curPercent);
			while(curPercent < 1)
			{
				// Uses Time.deltaTime, so a time scale of zero stops the ring.
				curPercent += Time.deltaTime / COMPLETE_ANI_TIME;
				aniRing.fillAmount = curPercent;
				yield return 0;
			}
			Debug.Log("ReviveAni");
			gameObject.SetActive(false);
			MGameController.instance.GameEnd();			// 执行结束之后就结束游戏
		}
		else
		{
			float allPercent = 0;
			teach.SetActive(true);
			MDataSave.instance.ReviveTeach = true;
			while(true)
			{
				allPercent += Time.deltaTime / COMPLETE_ANI_TIME;
				// The modulo wraps the fill, so a total of 1.25 shows as 0.25.
				curPercent = allPercent % 1;
				aniRing.fillAmount = curPercent;
				yield return 0;
			}
		}
	}
}
