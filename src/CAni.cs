/*
 * Runs the two end-of-run sequences as coroutines, which MGameController starts with
 * StartCoroutine. Both wait one frame, hide the run menu, and then drive the runner and chaser
 * through the MGameController and MUiController singletons. Both end by showing the score panel,
 * which also submits leaderboard scores and shows an ad. GameEndAni turns the chaser around and
 * plays its win animation. GameWinAni lets the chaser close the gap, places it beside the player,
 * swaps the animations and, outside infinite mode, unlocks the next character.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Serializable]
public class CAni {
	
	
	public CAni()
	{

	}
	/// <summary>
	/// 游戏结束后的展示动画
	/// </summary>
	public  IEnumerator GameEndAni()
	{
			// Waiting one frame means the UI and chaser changes below happen on the frame after
			// the caller started the coroutine.
			yield return 0;
			
			MUiController.instance.SetRunMenuShow (false);
        
			//追逐者反向
			MGameController.instance.GameTargetReverse();
			//播放胜利动画
			MGameController.instance.GameTarget.SetBaseAni(PlayerBaseAniType.Win);
        
        // WaitForSeconds counts scaled time, so this 1.5 s pause would not finish while
        // Time.timeScale is 0.
        yield return new WaitForSeconds(1.5f);
        
                   MUiController.instance.SetScoreShow(true);
	}

	
	
	/// <summary>
	/// 游戏胜利后的展示动画
	/// </summary>
	public  IEnumerator GameWinAni()
	{
		yield return 0;
        
		MUiController.instance.SetRunMenuShow (false);

       


        //设置速度
		MGameController.instance.CurRunSpeed = 5;
        //等待追到玩家
		Transform _tar = MGameController.instance.CurTarget;
		Transform _play = MGameController.instance.CurPlayer;
		float _dis = Vector3.Distance (_play.position, _tar.position);
        MGameController.instance.GamePlayer.SetBaseAni(PlayerBaseAniType.Run);

		MGameController.instance.HideNavigation ();
		MGameController.instance.HideCurMulEffect ();
        // DuceDistance runs on every loop pass. The loop ends when the two transforms are within
        // 0.5 units or positionQueue is empty. An empty queue skips the chase and goes straight to
        // the placement below.
        while (_dis > 0.5f && MGameController.instance.positionQueue.Count > 0)
        {
            MGameController.instance.DuceDistance();
            _dis = Vector3.Distance(_play.position, _tar.position);
            yield return 0;
        }



        // Switching progress here marks the run as won before the final pose is set.
        MGameController.progress = CGameProgress.PLAYER_WIN;

        //目标跑到玩家身边
        MGameController.instance.GameTarget.transform.position = MGameController.instance.GamePlayer.transform.position + MGameController.instance.GamePlayer.transform.forward * .15f;
        MGameController.instance.GameTarget.transform.rotation = MGameController.instance.GamePlayer.transform.rotation;
		
		//玩家和追逐者改变动画
        MGameController.instance.GamePlayer.SetBaseAni(PlayerBaseAniType.Win);
        MGameController.instance.GameTarget.SetBaseAni(PlayerBaseAniType.Die);

		//追逐者停止路径
		MGameController.instance.GameTarget.StopRunPath ();

        //解锁
        if (!MGameController.instance.isInfiniteMode)
        {

            // norTarIndex counts from zero, so the unlock receives one more. Beating the chaser at
            // index 0 passes 1.
            MDataSave.instance.UnlockCurPlayer(MGameController.instance.norTarIndex + 1);

        }

        // The win and die animations get 6.5 seconds of scaled time before the score panel
        // appears.
        yield return new WaitForSeconds(6.5f);
        



        MUiController.instance.SetScoreShow(true);
         
        
	}
	
	
}
