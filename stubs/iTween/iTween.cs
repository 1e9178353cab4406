// Stand-in for the iTween library: only MoveTo along a path, linear, at a speed, with Stop, Pause and Resume.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One running tween, added as a component to the object it moves; the statics start and control them.
/// </summary>
public class iTween : MonoBehaviour
{
	/// <summary>
	/// Easing names callers may pass; every tween here is linear.
	/// </summary>
	public enum EaseType
	{
		linear
	}

	Vector3[] path = new Vector3[0];
	int next;
	float speed;
	bool orientToPath;
	bool keepLevel;
	string onComplete;
	GameObject onCompleteTarget;
	bool paused;
	bool stopped;

	/// <summary>
	/// Builds an argument table from alternating keys and values; keys match regardless of case.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves the target through the "path" nodes at "speed" units per second, replacing its running tween.
	/// Reads "orienttopath", "axis" and "oncomplete"/"oncompletetarget"; other keys are ignored.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		tween.path = args["path"] as Vector3[] ?? new Vector3[0];
		tween.speed = args["speed"] != null ? Convert.ToSingle(args["speed"]) : 0f;
		tween.orientToPath = args["orienttopath"] is bool orient && orient;
		tween.keepLevel = args["axis"] as string == "y";
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject;
	}

	/// <summary>
	/// Ends every tween on the target; they never move or complete again.
	/// </summary>
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			if (!tween.stopped)
			{
				tween.stopped = true;
				Destroy(tween);
			}
		}
	}

	/// <summary>
	/// Holds every tween on the target where it is.
	/// </summary>
	public static void Pause(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.paused = true;
		}
	}

	/// <summary>
	/// Continues the target's paused tweens.
	/// </summary>
	public static void Resume(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.paused = false;
		}
	}

	/// <summary>
	/// Advances along the path by speed times the scaled frame time, then completes at the last node.
	/// </summary>
	void Update()
	{
		if (stopped || paused)
		{
			return;
		}
		Transform t = transform;
		float budget = speed * Time.deltaTime;
		while (next < path.Length && budget > 0f)
		{
			Vector3 from = t.position;
			Vector3 to = path[next];
			float distance = Vector3.Distance(from, to);
			Face(to - from);
			if (distance <= budget)
			{
				t.position = to;
				budget -= distance;
				next++;
			}
			else
			{
				t.position = Vector3.MoveTowards(from, to, budget);
				budget = 0f;
			}
		}
		if (next >= path.Length)
		{
			Finish();
		}
	}

	/// <summary>
	/// Turns to face a direction of travel when orienting to the path, only about y when keeping level.
	/// </summary>
	void Face(Vector3 direction)
	{
		if (!orientToPath)
		{
			return;
		}
		if (keepLevel)
		{
			direction.y = 0f;
		}
		if (direction.magnitude > 1e-5f)
		{
			transform.rotation = Quaternion.LookRotation(direction);
		}
	}

	/// <summary>
	/// Removes this tween first, so the callback may start the next one, then sends "oncomplete".
	/// </summary>
	void Finish()
	{
		stopped = true;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete))
		{
			GameObject receiver = onCompleteTarget != null ? onCompleteTarget : gameObject;
			receiver.SendMessage(onComplete);
		}
	}
}
