/*
 * Closes the pose tutorial on click. It applies the pose, marks the tutorial as seen in AniTeach,
 * and resumes time and the REAL_RUN state.
 */
using UnityEngine;

public enum RunTeachType
{
	TeachPose
}

public class MRunTeach : MonoBehaviour {

	public RunTeachType TeachType;
	
	private void OnClick()
	{
		Invoke(TeachType.ToString() , 0f);
	}
	
	private void TeachPose()
	{
		MGameController.instance.GamePlayer.SetPose();
		MUiController.instance.SetPoseTeachShow(false);
		MDataSave.instance.AniTeach = true;
		Time.timeScale = 1f;
		MGameController.progress = CGameProgress.REAL_RUN;
		
	}

}
