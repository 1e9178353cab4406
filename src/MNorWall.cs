/*
 * Behaviour for a random-pose wall: each enable rolls a new pose. When the target touches it, it
 * spawns the collided wall, an effect and a sound, clears the target's wall flag and deactivates
 * itself.
 */
using UnityEngine;

public class MNorWall : MonoBehaviour
{	
	public CNorWall wall;

	public PlayerPoseAniType PoseType
	{
		get
		{
			return wall.poseType;
		}
	}

	void OnEnable()
	{
		wall.RandomPoseType();
	}

	void OnTriggerEnter(Collider other)
	{ 
		// Reacts only to the target, not the player.
		if (!other.CompareTag(CGameTap.GAMETARGET_TAP))
		{
			return;
		}
		
		wall.CollideWall(transform);
		MGameController.instance.CreateColWallEffect(transform.position + new Vector3(0, 1, 0), transform.rotation.eulerAngles);
		MGameController.instance.CreateAudio(GameAudioType.ColObstacle);
		MGameController.instance.GameTarget.hadSeeWall = false;
		// Deactivated rather than destroyed, so enabling it again rolls a fresh pose.
		gameObject.SetActive(false);
	}
}
