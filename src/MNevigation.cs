/*
 * Base for navigation hints. Subclasses implement SetPoseAction, which is subscribed to the
 * player's and target's nevBehavior in Start and unsubscribed in OnDestroy. GetPoseState is true
 * only when the two poses match and the target's pose is not None.
 */
using UnityEngine;

public abstract class MNevigation : MonoBehaviour 
{
	#region virtualMethods
	public abstract void SetPoseAction();
	#endregion

	#region VirtualMethods
	protected virtual void Start()
	{
		MGameController.instance.GamePlayer.nevBehavior += SetPoseAction;
		MGameController.instance.GameTarget.nevBehavior += SetPoseAction;
	}
	
	protected virtual void OnDestroy()
	{
		MGameController.instance.GamePlayer.nevBehavior -= SetPoseAction;
		MGameController.instance.GameTarget.nevBehavior -= SetPoseAction;
	}
	#endregion
	
	#region PrivateMethods
	protected bool GetPoseState()
	{
		if(MGameController.instance.GamePlayer.PoseType == MGameController.instance.GameTarget.PoseType && 
			MGameController.instance.GameTarget.PoseType != PlayerPoseAniType.None)
			return true;
		else
			return false;
	}
	#endregion
}
