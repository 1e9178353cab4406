/*
 * Serializable display entry: a prefab and its local position and Euler rotation in the store.
 */
using UnityEngine;

[System.Serializable]
public class CShowInfo
{
	public Transform show;
	public Vector3 storePos;
	public Vector3 storeRot;
}
