/*
 * Adds a start-menu local position and Euler rotation to the store display data for a character.
 */
using UnityEngine;

[System.Serializable]
public class CShowPlayerInfo : CShowInfo
{
	public Vector3 startPos;
	public Vector3 startRot;
}
