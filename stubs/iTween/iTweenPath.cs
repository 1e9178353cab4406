// Stand-in for iTween's iTweenPath component: a list of world-space nodes, registered by object name while enabled.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A path of world positions that iTween.MoveTo can follow.
/// </summary>
public class iTweenPath : MonoBehaviour
{
	/// <summary>
	/// Every enabled path, keyed by its object's name; Host.Reset clears it.
	/// </summary>
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	/// <summary>
	/// The path's nodes in world space, in travel order.
	/// </summary>
	public List<Vector3> nodes = new List<Vector3>();

	string registeredName;

	void OnEnable()
	{
		registeredName = gameObject.name;
		paths[registeredName] = this;
	}

	void OnDisable()
	{
		if (registeredName != null && paths.TryGetValue(registeredName, out iTweenPath current) && ReferenceEquals(current, this))
		{
			paths.Remove(registeredName);
		}
		registeredName = null;
	}
}
