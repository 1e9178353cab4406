/*
 * Target variant that, on each target action, asks every clothes changer to remove one item for
 * the current pass count.
 */
using UnityEngine;

public class MGameTargetClothes : MGameTarget
{
	public CChangeClothes[] chaClothes;

	public override void GameTargetPersonalAction()
	{
		int __passIndex = MGameController.instance.PassCount;
		foreach(CChangeClothes changeClothes in chaClothes)
		{
			changeClothes.TakeOffOneClothes(__passIndex);
		}
	}
}
