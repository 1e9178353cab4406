/*
 * Instantiates the navigation prefab at index under parent, with zeroed local position and
 * rotation. On Difficulty levels it returns null and creates nothing.
 */
using UnityEngine;

[System.Serializable]
public class CNevigation 
{
	public Transform[] navigations;
	
	public CNevigation()
	{
	}
	
	public Transform CreateNavigations(Transform parent, int index, LevelDegreeType degree)
	{
		if(degree == LevelDegreeType.Difficulty)
			return null;
		
		Transform navigation = Object.Instantiate(navigations[index]) as Transform;
		navigation.parent = parent;
		navigation.localPosition = Vector3.zero;
		navigation.localRotation = Quaternion.identity;
		
		return navigation;
	}
}
