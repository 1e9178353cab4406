/*
 * This level variant never ends the game by lives, and it holds the scene's turn and wall objects.
 * Its special actions hide every turn or wall object. ShowWalls reacts to a new run direction by
 * showing, hiding or destroying wall children according to which way they face.
 */
using UnityEngine;
using System;

[System.Serializable]
public class CLevelFull : CLevel
{	
	public GameObject startTurn;
	
	public GameObject[] allTurns;
	public GameObject[] allWalls;

	/// <summary>
	/// This is the last direction ShowWalls acted on. Zero means none yet, so the first call always
	/// goes ahead.
	/// </summary>
	Vector3 lastDirection = Vector3.zero;
	
	public CLevelFull()
	{
	}
	
	public override bool MonitorGameEnd(int lifeNum)
	{
		return false;
	}

	public override void SpecialTurnAction()
	{
		foreach(GameObject item in allTurns)
			item.SetActive(false);
	}
	
	public override void SpecialWallAction()
	{
		foreach(GameObject item in allWalls)
			item.SetActive(false);
	}

	public void ShowStartTurn()
	{
	}
	
	public override void ShowWalls(Vector3 direction) 
	{
		if(lastDirection != Vector3.zero)
		{
			// A direction with the same sign on the same axis as the last one counts as a repeat,
			// so nothing changes.
			if(lastDirection.x * direction.x > 0.1 || lastDirection.z * direction.z > 0.1)
				return;
		}
		
		lastDirection = direction;
		
		foreach(GameObject item in allWalls)
		{
			foreach(MNorWall norItem in item.GetComponentsInChildren<MNorWall>(true))
			{
				// Walls facing along the run direction are shown and those facing against it are
				// hidden. Perpendicular walls keep their state.
				if(norItem.transform.forward.x * direction.x > 0.1 || norItem.transform.forward.z * direction.z > 0.1)
					norItem.gameObject.SetActive(true);
				else if(norItem.transform.forward.x * direction.x < -0.1 || norItem.transform.forward.z * direction.z < -0.1)
					norItem.gameObject.SetActive(false);
			}
			foreach(MAniWall aniItem in item.GetComponentsInChildren<MAniWall>(true))
			{
				if(aniItem.transform.forward.x * direction.x < -0.1 || aniItem.transform.forward.z * direction.z < -0.1)
					GameObject.Destroy(aniItem.gameObject);
			}
			foreach(MColWall colItem in item.GetComponentsInChildren<MColWall>(true))
			{
				if(colItem.transform.forward.x * direction.x < -0.1 || colItem.transform.forward.z * direction.z < -0.1)
					GameObject.Destroy(colItem.gameObject);
			}
		}
	}
}
