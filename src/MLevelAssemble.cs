/*
 * Registers its level with the game controller, then runs a start sequence. It sets progress to
 * the target-run stage, shows the run menu and waits 0.6 s. It then creates the target, player,
 * navigation and multiplier effect, one frame apart.
 */
using UnityEngine;
using System.Collections;

public class MLevelAssemble : MonoBehaviour 
{	
	public CLevelFull level = new CLevelFull();
		
	void Start()
	{
		MGameController.instance.level = level;
		StartCoroutine(GameStartAni());
	}
	
	IEnumerator GameStartAni()
	{
		MGameController.progress = CGameProgress.TARGET_RUN;
		MUiController.instance.SetRunMenuShow(true);
		
		yield return new WaitForSeconds(0.6f);
		
		// Infinite mode uses its own target prefab index.
		int tarIndex = MGameController.instance.isInfiniteMode == true ? MGameController.instance.infiTarIndex : MGameController.instance.norTarIndex;
		MGameController.instance.CreateTarget(transform, level.startPoint, level.startPath, 
			level.startDetail, tarIndex);
		yield return 0;
		
		MGameController.instance.CreatePlayer(0, transform, level.startPoint, level.startPath, level.startDetail);
		yield return 0;
		
		MGameController.instance.CreateNavigation();
		yield return 0;
		
		MGameController.instance.CreateMulEffect();
	}
}
