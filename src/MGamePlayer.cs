/*
 * Player runner that follows the path recorded by the target runner. Each frame it uses up queued
 * positions and rotations from MGameController, interpolating so it stays CurDistance behind along
 * that path. Each physics step adds one point of score, sets poses automatically on easy
 * difficulty, and can trigger the pose tutorial at a wall ahead. Input either moves one lane or
 * cycles through four poses. ColBarrier takes a life, resets the pass streak and asks the
 * controller to check for death.
 */
using UnityEngine;
using System.Collections;

public class MGamePlayer : MPlayer
{
	private const int WIN_MOVE_SPEED = 4;

	public Transform cameraAxis; 					// 蓝线段中的端点
	public Transform cameraPoint; 					// 黄线段中的端点
	public Transform nevigationParent;
	public Transform effectParent;
	public Transform passEffectParent;

	/// <summary>
	/// Starts at -1 so the first SetPose gives index 0.
	/// </summary>
	private int _curPoseIndex = -1;

	protected override void Start()
	{
		base.Start();
	}
	
	private void FixedUpdate()
	{
		if(MGameController.progress < CGameProgress.PLAYER_RUN)
		{
			return;
		}

		if(MGameController.instance.DegreeType == LevelDegreeType.Easy)
		{
			EasyController();
		}
		MGameController.instance.AddScore(1);
		ChangePoseTeach();
	}

	private void Update()
	{
		if(MGameController.progress < CGameProgress.PLAYER_RUN)
		{
			return;
		}

		// Uses at most three queued points per frame, which limits how far the player can catch up
		// in one frame.
		for(int i = 0; i < 3; i++)
		{
			if(MGameController.instance.positionQueue.Count > 0)
			{
				Vector3 __tarPos = MGameController.instance.positionQueue.Peek();
				float __dis = Vector3.Distance(__tarPos, transform.position);
				// queueDistance is the path length from the queue head to the newest point, and
				// __dis is the gap from the player to the head. If their sum exceeds CurDistance,
				// the player is too far behind and must move.
				if(MGameController.instance.queueDistance + __dis > MGameController.instance.CurDistance)		// 如果是移动到目标位置内
				{
					if(MGameController.instance.queueDistance <= MGameController.instance.CurDistance)
					{
						// For example, with __dis 2, queueDistance 9 and CurDistance 10, the
						// excess is 1, so the fraction is 0.5 and the player moves halfway to the
						// head.
						transform.position = Vector3.Lerp(transform.position, __tarPos, 
							(MGameController.instance.queueDistance + __dis - MGameController.instance.CurDistance) / __dis);
						Vector3 __curRot = transform.rotation.eulerAngles;
						// Shifts the current yaw by 360 either way when that brings it nearer the
						// target yaw, so Lerp turns the short way. For example, 350 toward 10
						// becomes -10 toward 10.
						if(Mathf.Abs(__curRot.y + 360f - MGameController.instance.rotationQueue.Peek().y) <
						   Mathf.Abs(__curRot.y - MGameController.instance.rotationQueue.Peek().y))
						{
							__curRot.y += 360f;
						}
						if(Mathf.Abs(__curRot.y - 360f - MGameController.instance.rotationQueue.Peek().y) <
						   Mathf.Abs(__curRot.y - MGameController.instance.rotationQueue.Peek().y))
						{
							__curRot.y -= 360f;
						}
						transform.rotation = Quaternion.Euler(Vector3.Lerp(__curRot, MGameController.instance.rotationQueue.Peek(), 
							(MGameController.instance.queueDistance + __dis - MGameController.instance.CurDistance) / __dis));
						// The player now sits between its old spot and the head, so this frame is
						// done.
						break;
					}
					// The desired point lies past the head, so the player jumps onto it and
					// removes it from both queues, which must stay paired.
					transform.position = MGameController.instance.positionQueue.Dequeue();			// 如果是在目标位置前
					transform.rotation = Quaternion.Euler(MGameController.instance.rotationQueue.Dequeue());
					if(MGameController.instance.positionQueue.Count > 0)
					{
						// Removes the segment just passed, so queueDistance again measures from
						// the new head.
						MGameController.instance.queueDistance -= Vector3.Distance(MGameController.instance.positionQueue.Peek(), transform.position);
					}
				}
				else						// 如果超过目标位置
				{
					// The player is already within CurDistance of the target along the path, so it
					// waits.
					break;
				}
			}
		}
	}

	protected override void OnPathEnd()
	{
		// Keeps following a path chosen earlier; otherwise the base class handles the end of the
		// section.
		if(lastChoosedPath != null)
		{
			Debug.Log("Follow " + lastChoosedPath);
			RunToPath(lastChoosedPath);
		}
		else
		{
			// 玩家通关每部分后前进下部分的时候
			base.OnPathEnd();
		}
	}

	public void MoveAndPose(GameInputType iType)
	{
		// 如果在移动，那么返回，由于换线时不会撞到障碍物和墙，所以这样写没任何影响
		if(player.inMove)
		{
			return;
		}
		switch(iType)
		{
		case GameInputType.moveLeft :
			Move(PlayerMoveType.Left);
			break;
		case GameInputType.moveRight :
			Move(PlayerMoveType.Right);
			break;
		case GameInputType.changePose :
			SetPose();
			break;
		}
	}

	public void SetPose()
	{
		_curPoseIndex++;
		// Cycles 0, 1, 2, 3 and back to 0, and the index is cast directly to PlayerPoseAniType.
		_curPoseIndex = _curPoseIndex % 4;
		SetPoseAni((PlayerPoseAniType)_curPoseIndex);
	}

	public void ResetPoseIndex()
	{
		_curPoseIndex = -1;
	}

	// 每帧处理简单难度执行的方法
	private void EasyController()
	{
		// Nothing happens here while hadSeeWall is set.
		if(hadSeeWall)
		{
			return;
		}

		_forwardWall = player.GetForwardWall(_transform);
		if(_forwardWall == null)
		{
			return;
		}
		
		MNorWall __norWall = _forwardWall.GetComponent<MNorWall>();
		PlayerPoseAniType __poseType = PlayerPoseAniType.None;
		// A wall without MNorWall must carry MAniWall, or GetComponent returns null.
		if(__norWall == null)
		{
			MAniWall __aniWall = _forwardWall.GetComponent<MAniWall>();
			__poseType = __aniWall.PoseType;
		}
		else
		{
			__poseType = __norWall.PoseType;
		}
		SetPoseAni(__poseType);
	}
	
	// 撞上障碍物
	private void ColBarrier()
	{
		// The life is taken and shown before JudgePlayerDie runs its check.
		MGameController.instance.CurLife--;
		MUiController.instance.UpdateLife();
		SetOtherAni(PlayerOtherAniType.Collide);
		MGameController.instance.ResetContinuePass();
		MGameController.instance.ShowMulEffect();

		MGameController.instance.JudgePlayerDie();
		MGameController.instance.CreateAudio(GameAudioType.ColObstacle);
	}

	public void SpeedUp(float speed)
	{
		StartCoroutine(DoAddSpeed(speed));
	}
	
	IEnumerator DoAddSpeed(float speed)
	{
		float __time = 0.1f;
		while(__time > 0)
		{
			__time -= Time.deltaTime;
			yield return 0;
		}
	}

	private void ChangePoseTeach()
	{
		// Once AniTeach is true this does nothing. Before that, any wall ahead freezes time,
		// switches progress to RUN_TEACH and shows the pose tutorial.
		if(MDataSave.instance.AniTeach)
		{
			return;
		}
		
		GameObject __forwardWall = player.GetForwardWall(_transform);
		if(__forwardWall == null)
		{
			return;
		}

		Time.timeScale = 0;
		MGameController.progress = CGameProgress.RUN_TEACH;
		MUiController.instance.SetPoseTeachShow(true);
	}
}
