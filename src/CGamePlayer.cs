using UnityEngine;
using System.Collections;
using System;

/// <summary>
/// The four poses; their values index the pose arrays and stay apart from PlayerBaseAniType's.
/// </summary>
public enum PlayerPoseAniType
{
	None = -1,
	Up = 0,
	Middle = 1,
	Down = 2,
	Side = 3
}

public enum PlayerBaseAniType
{
	Run = 4,
	Die = 5,
	Provoke = 6,
	Win = 7
}

/// <summary>
/// Left and Right share their values with PlayerMoveType, which DoMove casts to this enum.
/// </summary>
public enum PlayerOtherAniType
{
	Left,
	Right,
	Collide
}

public enum PlayerMoveType
{
	Left,
	Right
}

public enum PlayerPositionType
{
	Left,
	Center,
	Right
}

/// <summary>
/// Lane, pose and movement logic for one runner. SetCharacterController and SetAnimator must be
/// called before Run or any animation call.
/// </summary>
[System.Serializable]
public class CGamePlayer 
{
	#region FaceTypes
	/// <summary>
	/// One Animator float drives both base and pose animations, so both enums share a single value
	/// range.
	/// </summary>
	const string BASE_ANI_NAME = "runFactor";
	
	const float END_MOVE_TIME = 0.3f;
	const float TURN_SPEED = 8f;
	
	/// <summary>
	/// barrier ray distance
	/// </summary>
	const int BARRIER_RAY_DIS = 20;
	/// <summary>
	/// barrier Extend distance
	/// </summary>
	const int BARRIER_EXTEND_DIS = 2;
	/// <summary>
	/// wall ray distance
	/// </summary>
	const int WALL_RAY_DIS = 28;
	#endregion
	
	#region PublicVariables
	public PlayerPoseAniType PoseType;
	public PlayerPositionType PosType;
	
	public CRunDetail runDetail;
	
	public CharacterController _chaController;
	protected Animator _ani;
	
	public bool inMove;
	#endregion

	#region PrivateVariables
	protected RaycastHit _rayHit;
	#endregion
	
	public CGamePlayer()
	{
	}
	
	public void SetCharacterController(CharacterController chaContro)
	{
		_chaController = chaContro;
	}
	
	public void SetAnimator(Animator ani)
	{
		_ani = ani;
	}
	
	public virtual void Run()
	{
		// Direction comes from runDetail and speed from the controller, scaled by frame time.
		_chaController.Move(Time.deltaTime * runDetail.runDirection 
			* MGameController.instance.CurRunSpeed);		
	}
	
	/// <summary>
	/// Dos the move.
	/// </summary>
	/// <returns>The move.</returns>
	public IEnumerator DoMove(PlayerMoveType moveType, Transform mover)
	{
		// inMove stays true for the 0.3 seconds of the move.
		inMove = true;
		
		StartOtherAni((PlayerOtherAniType)moveType);
		
		CalPositionType(moveType);
		
		float __turnTime = END_MOVE_TIME;
		while(__turnTime > 0)
		{
			// The target is recomputed every frame because it keeps the mover's current coordinate
			// along the run. At 8 units per second, 0.3 seconds cover about 2.4 units, just over
			// the default 2.2 lane gap.
			Vector3 __tarTurnPos = MGameController.instance.CalTargetMovePosition(runDetail, PosType, mover, 0);
			mover.localPosition = Vector3.MoveTowards(mover.localPosition, __tarTurnPos, TURN_SPEED * Time.deltaTime);
			__turnTime -= Time.deltaTime;
			yield return 0;
		}
		
		inMove = false;
	}
	
	/// <summary>
	/// Calculates the type of the position.
	/// </summary>
	public void CalPositionType(PlayerMoveType moveType)
	{
		// Left from Right goes to Center and left from anywhere else goes to Left, so an edge lane
		// stays put. Right mirrors this.
		if(moveType == PlayerMoveType.Left)
		{
			if(PosType == PlayerPositionType.Right)
				PosType = PlayerPositionType.Center;
			else
				PosType = PlayerPositionType.Left;
		}
		else if(moveType == PlayerMoveType.Right)
		{
			if(PosType == PlayerPositionType.Left)
				PosType = PlayerPositionType.Center;
			else
				PosType = PlayerPositionType.Right;
		}
	}
	
	/// <summary>
	/// Sets the pose ani.
	/// </summary>
	/// <param name="aniType">Middle.</param>
	public void SetPoseAni(PlayerPoseAniType aniType)
	{
		_ani.SetFloat(BASE_ANI_NAME, (int)aniType);
		PoseType = aniType;
	}
	
	/// <summary>
	/// Sets the base ani.
	/// </summary>
	/// <param name="aniType">ani type.</param>
	public void SetBaseAni(PlayerBaseAniType aniType)
	{
		_ani.SetFloat(BASE_ANI_NAME, (int)aniType);
		// Base animations clear the pose, so GetPoseState stays false until a pose is set again.
		PoseType = PlayerPoseAniType.None;
	}
	
	/// <summary>
	/// Starts the other ani.
	/// </summary>
	public void StartOtherAni(PlayerOtherAniType moveType)
	{
		// Enum names must match Animator state names; DoMove casts PlayerMoveType to this enum.
		_ani.Play(moveType.ToString());
	}
	
	/// <summary>
	/// Calculates the not barrier move.
	/// </summary>
	/// <param name="player">Player.</param>
	public PlayerMoveType[] CalNotBarrierMove(Transform player)
	{
		// At an edge lane only the inward move is offered. In the centre the left lane is checked
		// first, so if both lanes are blocked only Right is returned.
		if(PosType == PlayerPositionType.Left)
			return new PlayerMoveType[1]{PlayerMoveType.Right};
		else if(PosType == PlayerPositionType.Right)
			return new PlayerMoveType[1]{PlayerMoveType.Left};
		else
		{
			Transform _pointTrans = player.parent;
			
			Vector3 _leftLaneOffset = Vector3.zero;
			_leftLaneOffset = runDetail.turnCoorIsX == true ? 
				new Vector3(runDetail.leftCoordinate, 0, 0) : 
					new Vector3(0, 0, runDetail.leftCoordinate);
			Vector3 _rightLaneOffset = Vector3.zero;
			_rightLaneOffset = runDetail.turnCoorIsX == true ? 
				new Vector3(runDetail.rightCoordinate, 0, 0) : 
					new Vector3(0, 0, runDetail.rightCoordinate);
			
			// The lane offset is added in the parent's local space, then converted to world space
			// for the ray.
			Vector3 _leftRayPoint = _pointTrans.TransformPoint(player.localPosition + _leftLaneOffset);
			Vector3 _rightRayPoint = _pointTrans.TransformPoint(player.localPosition + _rightLaneOffset);
			
			// Lane rays reach 22 units ahead and hit only layer 12.
			bool leftBarrier = Physics.Raycast(_leftRayPoint, player.forward, BARRIER_RAY_DIS + BARRIER_EXTEND_DIS, 
				(1 << CGameLayer.BARRIER_LAYER));
			if(leftBarrier == true)
				return new PlayerMoveType[1]{PlayerMoveType.Right};
			
			bool rightBarrier = Physics.Raycast(_rightRayPoint, player.forward, BARRIER_RAY_DIS + BARRIER_EXTEND_DIS, 
				(1 << CGameLayer.BARRIER_LAYER));
			if(rightBarrier == true)
				return new PlayerMoveType[1]{PlayerMoveType.Left};
			
			return new PlayerMoveType[2] {PlayerMoveType.Left, PlayerMoveType.Right};
		}
	}
	
	/// <summary>
	/// Gets the forward barrier.
	/// </summary>
	/// <returns>The forward barrier.</returns>
	/// <param name="player">Player.</param>
	public GameObject GetForwardBarrier(Transform player)
	{
		// Rays start 0.5 above the pivot. Barriers use layer 12 over 20 units, walls layer 10 over
		// 28 units.
		if(Physics.Raycast(player.position + new Vector3(0, 0.5f, 0), player.forward, 
			out _rayHit, BARRIER_RAY_DIS, (1 << CGameLayer.BARRIER_LAYER)) == true)
			return _rayHit.collider.gameObject;
		else
			return null;
	}
	
	/// <summary>
	/// Gets the forward wall.
	/// </summary>
	/// <returns>The forward wall.</returns>
	/// <param name="player">Player.</param>
	public GameObject GetForwardWall(Transform player)
	{
		if(Physics.Raycast(player.position + new Vector3(0, 0.5f, 0), player.forward, out _rayHit, 
			WALL_RAY_DIS, (1 << CGameLayer.WALL_LAYER)) == true)
			return _rayHit.collider.gameObject;
		else
			return null;
	}
}
