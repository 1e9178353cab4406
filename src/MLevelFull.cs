/*
 * Registers its level with the controller in Awake, so it is in place before Start. It then runs
 * the same start sequence as the assembled level, without the run menu and with an added
 * ShowStartTurn step.
 */
using UnityEngine;
using System.Collections;

public class MLevelFull : MonoBehaviour 
{	
	public CLevelFull level = new CLevelFull();
	
	void Awake()
	{
		MGameController.instance.level = level;
	}
	
	void Start()
	{
		// The gap to the target starts at initDistance.
		level.curDistance = level.initDistance;
		StartCoroutine(GameStartAni());
	}
	
	/// <summary>
	/// Disabling this level also removes the current player through the controller.
	/// </summary>
	void OnDisable()
	{
		MGameController.instance.DestroyCurLevelPlayer();
	}
	
	IEnumerator GameStartAni()
	{
		MGameController.progress = CGameProgress.TARGET_RUN;
		
		yield return new WaitForSeconds(0.6f);
		
		int tarIndex = MGameController.instance.isInfiniteMode == true ? MGameController.instance.infiTarIndex : MGameController.instance.norTarIndex;
		MGameController.instance.CreateTarget(transform, level.startPoint, level.startPath, 
			level.startDetail, tarIndex);
		yield return 0;
		
		MGameController.instance.CreatePlayer(0, transform, level.startPoint, level.startPath, level.startDetail);
		yield return 0;
		
		MGameController.instance.CreateNavigation();
		yield return 0;
		
		level.ShowStartTurn();
		yield return 0;
		
		MGameController.instance.CreateMulEffect();
	}
}
