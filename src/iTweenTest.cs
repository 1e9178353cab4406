/*
 * Moves this object along iTween paths one after another. Start sends it down the first path. When
 * each tween finishes, iTween calls OnPathEnd on this object. OnPathEnd finds the nearest endpoint
 * among the other paths, keeps the paths with an endpoint within twice that distance, picks one at
 * random and starts the next tween. lastPath holds the path just travelled, so that path is
 * skipped when choosing the next one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTweenTest : MonoBehaviour
{
	public iTweenPath[] paths;
	iTweenPath lastPath;
	public float speed = 10f;

	// Use this for initialization
	void Start () {
		// paths must hold at least one element here.
		lastPath = paths [0];
		Hashtable args = iTween.Hash ("path", paths [0].nodes.ToArray (), "speed", speed, "easeType", iTween.EaseType.linear
			, "oncomplete", "OnPathEnd", "oncompletetarget", gameObject, "orienttopath", true);
		iTween.MoveTo(gameObject, args
			
		);


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPathEnd()
	{
		Debug.Log ("OnPathEnd");
		List<iTweenPath> pathList = new List<iTweenPath>();

		// With one path, every entry is skipped, the list stays empty and no further tween starts.
		float minDistance = 100000000;

		//calc the min distance
		for( int i = 0;i<paths.Length;i++)
		{
			if (paths [i] == lastPath)
				continue;
			float distance = Vector3.Distance (paths[i].nodes[0], gameObject.transform.position);
			Debug.Log ("calc distance " + distance);
			if(distance < minDistance)
			{
				minDistance = distance;
			}
			distance = Vector3.Distance (paths[i].nodes[paths[i].nodes.Count-1], gameObject.transform.position);
			Debug.Log ("calc distance " + distance);
			if(distance < minDistance)
			{
				minDistance = distance;
			}
		}
		Debug.Log ("minDistance" + minDistance);
	

		//build the list
		for( int i = 0;i<paths.Length;i++)
		{
			if (paths [i] == lastPath)
				continue;
			
			float distance = Vector3.Distance (paths[i].nodes[0], gameObject.transform.position);
			// A path whose two ends both qualify is added twice, which doubles its chance.
			if(distance <= minDistance*2 )
			{
				pathList.Add (paths [i]);
			}
			distance = Vector3.Distance (paths[i].nodes[paths[i].nodes.Count-1], gameObject.transform.position);
			if(distance <= minDistance*2 )
			{
				pathList.Add (paths [i]);
			}
		}

		Debug.Log ("list" + pathList);

		//random choose a weight
		float randomWeight = Random.Range (0, 1f);
		Debug.Log ("random" + randomWeight + " " + pathList.Count);
		for( int i = 0;i<pathList.Count;i++)
		{
			// Each entry has chance 1/Count. With 4 entries and weight 0.6, the weight drops 0.6,
			// 0.35, 0.1, so index 2 is picked. The last entry is always taken as a fallback.
			if(i == pathList.Count -1 || randomWeight < 1f/pathList.Count)
			{
				bool notReversed = true;
				//check the reverse flag
				float distance = Vector3.Distance (pathList[i].nodes[pathList[i].nodes.Count-1], gameObject.transform.position);
				if(distance <= minDistance*2)
				{
					// Reversing changes the stored node list in place, so later checks see the
					// flipped ends.
					pathList[i].nodes.Reverse();
					notReversed = false;
				}
				lastPath = pathList [i];
				iTween.MoveTo(gameObject, iTween.Hash ("path", pathList [i].nodes.ToArray (), "speed", speed, "easeType", iTween.EaseType.linear
					, "oncomplete", "OnPathEnd", "oncompletetarget", gameObject)
					
				);
				break;
			}
			else
				randomWeight -= 1f/pathList.Count;
		}




	}
}
