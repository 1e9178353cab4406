/*
 * The leading runner whose path the player follows. While progress is at or past TARGET_RUN and
 * time is running, it records each frame's position and rotation in MGameController's queues and
 * adds the step length to queueDistance. In physics steps it dodges barriers by taking a free
 * lane, copies the pose of the next plain wall while moving to the centre lane, and spawns awards
 * when it is not changing lanes. Start resets the shared queues and subscribes the per-pass
 * action, and OnDestroy unsubscribes it.
 */
using UnityEngine;

public class MGameTarget : MPlayer
{
	public Transform awardPoint;

	private Vector3 lastEnqueuePosition;			// 上一次入队的位置
	
	public CCreateAward createAward;
	
	private void FixedUpdate()
	{
		if(MGameController.progress < CGameProgress.TARGET_RUN)
		{
			return;
		}
		RunToStartPath();
		SeeForward();
		CreateAward();
	}
	
	private void Update()
	{
		// Death pauses path running and a win stops it; in both cases no positions are recorded.
		if(MGameController.progress == CGameProgress.PLAYER_DIE)
		{
			PauseRunPath();
			return;
		}
		if(MGameController.progress == CGameProgress.PLAYER_WIN)
		{
			StopRunPath();
			return;
		}

		if(MGameController.progress < CGameProgress.TARGET_RUN)
		{
			return;
		}
		// Nothing is recorded while time is frozen.
		if(Time.timeScale > 0)
		{
			// Adding each step length keeps queueDistance equal to the path length from the queue
			// head to the newest point, which MGamePlayer relies on.
			MGameController.instance.queueDistance += Vector3.Distance(lastEnqueuePosition, transform.position);
			MGameController.instance.positionQueue.Enqueue(transform.position);
			MGameController.instance.rotationQueue.Enqueue(transform.rotation.eulerAngles);
			lastEnqueuePosition = transform.position;
		}
	}
	
	protected override void Start()
	{
		base.Start();

		// Sets the baseline for the first recorded segment, so queueDistance starts at zero.
		lastEnqueuePosition = transform.position;
		MGameController.instance.targetAction += GameTargetPersonalAction;
		MGameController.instance.queueDistance = 0;
		MGameController.instance.positionQueue.Clear();
		MGameController.instance.rotationQueue.Clear();
	}

	protected virtual void OnDestroy()
	{
		MGameController.instance.targetAction -= GameTargetPersonalAction;
	}

	public virtual void GameTargetPersonalAction()
	{
	}

	private void SeeForward()
	{
		if(player.inMove)
		{
			return;
		}

		_forwardBarrier = player.GetForwardBarrier(_transform);
		if(_forwardBarrier == null)
		{
			_forwardWall = player.GetForwardWall(_transform);
			if(_forwardWall == null)
			{
				return;
			}
			
			MNorWall __concreteWall = _forwardWall.GetComponent<MNorWall>();
			// Only MNorWall walls are handled here; other walls leave hadSeeWall unset.
			if(__concreteWall == null)
			{
				return;
			}
			if(__concreteWall.PoseType != PoseType)
			{
				PlayerPoseAniType __poseType = __concreteWall.PoseType;
				SetPoseAni(__poseType);
				MoveToCenter();
			}
			
			hadSeeWall = true;
		}
		else
		{
			_moveType = player.CalNotBarrierMove(_transform);
			// A single free direction is taken directly. Otherwise one is picked at random, and
			// Random.Range excludes its upper bound, so two options are equally likely.
			if(_moveType.Length == 1)
			{
				Move(_moveType[0]);
			}
			else
			{
				Move(_moveType[Random.Range(0, _moveType.Length)]);
			}
		}
	}

	// 让角色移动到中间，也就是把教练当做中间的角色
	private void MoveToCenter()
	{
		// In the centre lane no move is needed.
		if(PosType == PlayerPositionType.Left)
		{
			Move(PlayerMoveType.Right);
		}
		else if(PosType == PlayerPositionType.Right)
		{
			Move(PlayerMoveType.Left);
		}
	}
	
	private void CreateAward()
	{
		if(player.inMove)
		{
			return;
		}
		createAward.CreateAward(awardPoint);
	}
}
