/*
 * Inspector holder for the ranking menu's root object, with no behavior of its own.
 */
using UnityEngine;

[System.Serializable]
public class CRank
{
	public GameObject menu;
}
