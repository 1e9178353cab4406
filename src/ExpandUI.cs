/*
 * Base for UI pop effects. In Awake the (time, value) pairs in keyframes become aniCurve, and the
 * last pair's time becomes _endTime, so keyframes must not be empty. Subclasses advance _curTime
 * and apply the curve.
 */
using UnityEngine;

public abstract class ExpandUI : MonoBehaviour 
{
	public AnimationCurve aniCurve;
	public Vector2[] keyframes;
	
	protected float _curTime;
	protected float _endTime;
	
	#region AbstractMethods
	protected abstract void ExpandBebavior();
	#endregion
	
	#region VirtualMethods
	protected virtual void Awake()
	{
		aniCurve = new AnimationCurve(GetAniCurve());
		_endTime = keyframes[keyframes.Length - 1].x;
	}
	#endregion

	#region PrivateMethods
	protected Keyframe[] GetAniCurve()
	{
		int length = keyframes.Length;
		Keyframe[] tarFrames = new Keyframe[length];
		
		for(int i = 0; i < length; i++)
			tarFrames[i] = new Keyframe(keyframes[i].x, keyframes[i].y);
		
		return tarFrames;
	}
	#endregion
}
