/*
 * Drives a runner along a chain of iTween paths and forwards lane moves, position locking and
 * animation requests to the CGamePlayer held in player. RunToStartPath starts the chain once. Each
 * finished tween calls OnPathEnd, which picks a nearby path at random and starts the next tween,
 * so the loop runs until the game is won or the tween is stopped. Awake must bind the
 * CharacterController and Animator before Start sets the run animation.
 */
using UnityEngine;
using System.Collections.Generic;

public class MPlayer : MonoBehaviour
{
	/// <summary>
	/// The player.
	/// </summary>
	public CGamePlayer player;
	public NevigationBehavior nevBehavior;
		
	protected Transform _transform;
	
	protected GameObject _forwardBarrier;
	protected GameObject _forwardWall;
	protected PlayerMoveType[] _moveType;
	
	public bool hadSeeWall;
	
	protected iTweenPath startPath;
	protected iTweenPath lastPath;
	
	private bool isFirst = true;
	/// <summary>
	/// Static, so every MPlayer instance shares it.
	/// </summary>
	protected static iTweenPath lastChoosedPath = null;

	public PlayerPositionType PosType
	{
		get
		{
			
			return player.PosType;
			
		}
	}
	
	public PlayerPoseAniType PoseType
	{
		get
		{
			
			return player.PoseType;
			
		}
	}

	public void SetStartPath(iTweenPath startPath)
	{
		this.startPath = startPath;
	}
	
	/// <summary>
	/// RunToPath reads lastPath before overwriting it, so the "lastpoint" entry takes the
	/// second-to-last node of the previous path. "oncomplete" calls OnPathEnd on this object, which
	/// continues the chain.
	/// </summary>
	protected void RunToPath(iTweenPath path)
	{
		if (lastPath != null) {
			iTween.MoveTo(gameObject, iTween.Hash("path", path.nodes.ToArray(), "speed", MGameController.instance.CurRunSpeed, "easeType", iTween.EaseType.linear, "oncomplete", "OnPathEnd", "oncompletetarget", gameObject, "orienttopath", true, "lastpoint", lastPath.nodes[lastPath.nodes.Count - 2], "lookahead", 0.001f, "axis", "y"));
		} else {
			iTween.MoveTo(gameObject, iTween.Hash("path", path.nodes.ToArray(), "speed", MGameController.instance.CurRunSpeed, "easeType", iTween.EaseType.linear, "oncomplete", "OnPathEnd", "oncompletetarget", gameObject, "orienttopath", true, "lookahead", 0.001f, "axis", "y"));
		}
		lastPath = path;
	}
	
	protected void RunToStartPath()
	{
		// isFirst makes later calls do nothing, so the start path runs only once per instance.
		if (isFirst) {
			RunToPath(startPath);
			isFirst = false;
		}
	}
	
	public void StopRunPath()
	{
		iTween.Stop(gameObject);
	}
	
	public void PauseRunPath()
	{
		iTween.Pause(gameObject);
	}
	
	public void ResumeRunPath()
	{
		iTween.Resume(gameObject);
	}
	
	protected virtual void OnPathEnd()
	{
		if (MGameController.progress == CGameProgress.PLAYER_WIN) {
			return;
		}
		
		// The first pass finds the smallest distance from the current position to either end of
		// any path other than the one just run.
		float minPathDis = 100000000;
		foreach (KeyValuePair<string, iTweenPath> kvp in iTweenPath.paths) {
			if (kvp.Value == lastPath) {
				continue;
			}
			
			float distance = Vector3.Distance(kvp.Value.nodes[0], gameObject.transform.position);
			if (distance < minPathDis) {
				minPathDis = distance;
			}
			distance = Vector3.Distance(kvp.Value.nodes[kvp.Value.nodes.Count - 1], gameObject.transform.position);
			if (distance < minPathDis) {
				minPathDis = distance;
			}
			
		}
		
		// A path is added once for each end within twice that minimum, so it can appear twice.
		// With a minimum of 2, any end within 4 qualifies.
		List<iTweenPath> choosePaths = new List<iTweenPath>();
		foreach (KeyValuePair<string, iTweenPath> kvp in iTweenPath.paths) {
			if (kvp.Value == lastPath) {
				continue;
			}
			
			float distance = Vector3.Distance(kvp.Value.nodes[0], gameObject.transform.position);
			if (distance <= minPathDis * 2.0f) {
				choosePaths.Add(kvp.Value);
			}
			distance = Vector3.Distance(kvp.Value.nodes[kvp.Value.nodes.Count - 1], gameObject.transform.position);
			if (distance <= minPathDis * 2.0f) {
				choosePaths.Add(kvp.Value);
			}
		}
		
		// This picks uniformly, and the last entry is the fallback. With 3 entries and a weight of
		// 0.5, index 0 fails (0.5 ≥ 0.333), leaving 0.167, and index 1 is chosen. With no entries,
		// no new tween starts.
		float randomWeight = Random.Range(0.0f, 1.0f);
		for (int i = 0; i < choosePaths.Count; i++) {
			if (i == choosePaths.Count - 1 || randomWeight < 1.0f / choosePaths.Count) {
				float distance = Vector3.Distance(choosePaths[i].nodes[choosePaths[i].nodes.Count - 1], gameObject.transform.position);
				// If the path's far end is the near one, its nodes are reversed in place, which
				// also changes the shared path object.
				if (distance <= minPathDis * 2.0f) {
					choosePaths[i].nodes.Reverse();
				}
				
				lastChoosedPath = choosePaths[i];
				RunToPath(choosePaths[i]);
				// The walls are oriented by the direction of the new path's first segment.
				MGameController.instance.ShowWalls(choosePaths[i].nodes[1] - choosePaths[i].nodes[0]);
				break;
			} else {
				randomWeight -= 1.0f / choosePaths.Count;
			}
		}
	}
	
	protected void ShowWalls()
	{
	}
	
	protected virtual void Awake()
	{
		player.SetCharacterController(GetComponent<CharacterController>());
		player.SetAnimator(GetComponent<Animator>());
		_transform = transform;
	}
		
	protected virtual void Start()
	{
		player.SetBaseAni(PlayerBaseAniType.Run);
	}
	
	protected void Move(PlayerMoveType mType)
	{
		// A move toward the side the player already occupies is ignored. Any other move runs as a
		// coroutine in CGamePlayer.
		if ((mType == PlayerMoveType.Left && player.PosType == PlayerPositionType.Left) || 
			(mType == PlayerMoveType.Right && player.PosType == PlayerPositionType.Right)) {
			
			return;
		}
		
		StartCoroutine(player.DoMove(mType, _transform));
	}
	
	protected void LockPosition()
	{
		// This snaps the lateral axis chosen by turnCoorIsX to centerCoordinate and sets height to
		// 0.
		if (player.runDetail.turnCoorIsX) {
			_transform.localPosition = new Vector3(player.runDetail.centerCoordinate, 0.0f, _transform.localPosition.z);
		} else {
			_transform.localPosition = new Vector3(_transform.localPosition.x, 0.0f, player.runDetail.centerCoordinate);
		}
	}
	
	public void SetRunDetail(CRunDetail detail)
	{
		player.runDetail = detail;
	}
	
	public void SetPoseAni(PlayerPoseAniType poseType)
	{
		player.SetPoseAni(poseType);
		
		// The navigation callback runs only after the pose has changed, and only if one is set.
		if (nevBehavior != null) {
			nevBehavior();
		}
	}
	
	public void SetBaseAni(PlayerBaseAniType aniType)
	{
		player.SetBaseAni(aniType);
	}
	
	public void SetOtherAni(PlayerOtherAniType aniType)
	{
		player.StartOtherAni(aniType);
	}
	
	public delegate void NevigationBehavior();
	
}
