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
		// Difficulty levels get no navigation object, so callers must handle null. index must lie
		// within navigations.
		if(degree == LevelDegreeType.Difficulty)
			return null;
		
		Transform obj = (Object.Instantiate(navigations[index])) as Transform;
		obj.parent = parent;
		obj.localPosition = Vector3.zero;
		obj.localRotation = Quaternion.identity;
		
		return obj;
	}
}
