/*
 * Creates and tracks the live player and target, picking prefabs by index from players and targets
 * and replacing any earlier instance. Each new object is placed at initData's local pose under
 * parent, and its MGamePlayer or MGameTarget component receives the run detail and start path. The
 * other methods measure the gap between the two, turn the target to face or match the player, and
 * compute a lane position from a CRunDetail.
 */
using UnityEngine;

[System.Serializable]
public class CPlayer
{
	public Transform[] players;
	public Transform[] targets;
	[HideInInspector]
	public Transform curPlayer;
	[HideInInspector]
	public Transform curTarget;
	[HideInInspector]
	public MGamePlayer gamePlayer;
	[HideInInspector]
	public MGameTarget gameTarget;
	
	public CPlayer()
	{
	}
	
	/// <summary>
	/// Creates the player.
	/// </summary>
	/// <param name="index">Index.</param>
	/// <param name="parent">Parent.</param>
	/// <param name="initData">Init data.</param>
	/// <param name="startPath">Start path.</param>
	/// <param name="detail">Detail.</param>
	public void CreatePlayer(int index, 
		Transform parent, Transform initData, iTweenPath startPath, CRunDetail detail)
	{
		// The old instance is destroyed first so that a single player is tracked. Unity carries
		// out the destruction at the end of the frame.
		if(curPlayer != null)
			Object.DestroyObject(curPlayer.gameObject);
		
		curPlayer = Object.Instantiate(players[index]) as Transform;
		curPlayer.parent = parent;
		curPlayer.localPosition = initData.localPosition;
		curPlayer.localRotation = initData.localRotation;
		// The prefab must carry MGamePlayer, or gamePlayer is null and the next call throws.
		gamePlayer = curPlayer.GetComponent<MGamePlayer>();
		gamePlayer.SetRunDetail(detail);
		gamePlayer.SetStartPath(startPath);
	}
	
	/// <summary>
	/// Creates the target.
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="initData">Init data.</param>
	/// <param name="startPath">Start path.</param>
	/// <param name="detail">Detail.</param>
	/// <param name="tarIndex">Tar index.</param>
	public void CreateTarget(Transform parent, Transform initData, iTweenPath startPath, CRunDetail detail, 
		int tarIndex)
	{
		if(curTarget != null)
			Object.DestroyObject(curTarget.gameObject);
		
		curTarget = Object.Instantiate(targets[tarIndex]) as Transform;
		curTarget.parent = parent;
		curTarget.localPosition = initData.localPosition;
		curTarget.localRotation = initData.localRotation;
		gameTarget = curTarget.GetComponent<MGameTarget>();
		gameTarget.SetRunDetail(detail);
		gameTarget.SetStartPath(startPath);
	}
	
	/// <summary>
	/// Calculates the distance.
	/// </summary>
	/// <returns>The distance.</returns>
	public float CalDistance()
	{
		return Vector3.Distance(curPlayer.position, curTarget.position);
	}
	
	/// <summary>
	/// Games the target reverse.
	/// </summary>
	public void GameTargetReverse()
	{
		// Adding 180 degrees of yaw to the player's rotation turns the target to face back toward
		// the player.
		curTarget.rotation = Quaternion.Euler(curPlayer.rotation.eulerAngles + new Vector3(0, 180, 0));
	}
	
	public void GameTargetForward()
	{
		curTarget.rotation = curPlayer.rotation;
	}
	
	#region tools
	/// <summary>
	/// Keeps the player's local coordinate on the run axis, swaps the lateral one for the lane
	/// coordinate, and sets y to 0. For example, Left with turnCoorIsX and leftCoordinate -2.2,
	/// from (1, 0.5, 30), gives (-2.2, 0, 30), and distance is then added along runDirection.
	/// </summary>
	public Vector3 CalTargetMovePosition(CRunDetail runDetail, PlayerPositionType positionType, Transform player, float distance)
	{
		Vector3 tarPosi = player.localPosition;
		Vector3 realCoordinate = Vector3.zero;

		if (positionType == PlayerPositionType.Left) 
		{
			if (runDetail.turnCoorIsX) {
				realCoordinate = new Vector3 (runDetail.leftCoordinate, 0, tarPosi.z);
			} else {
				realCoordinate = new Vector3 (tarPosi.x, 0, runDetail.leftCoordinate);
			}
		} else if (positionType == PlayerPositionType.Right) {
			if (runDetail.turnCoorIsX) {
				realCoordinate = new Vector3 (runDetail.rightCoordinate, 0, tarPosi.z);
			} else {
				realCoordinate = new Vector3 (tarPosi.x, 0, runDetail.rightCoordinate);
			}
		} else {
			if (runDetail.turnCoorIsX) {
				realCoordinate = new Vector3 (runDetail.centerCoordinate, 0, tarPosi.z);
			} else {
				realCoordinate = new Vector3 (tarPosi.x, 0, runDetail.centerCoordinate);
			}
		}

		return realCoordinate + runDetail.runDirection * distance;
	}
	#endregion
}
