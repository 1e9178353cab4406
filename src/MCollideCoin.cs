/*
 * When a collider tagged as a game coin enters, this plays the coin sound, adds one coin,
 * refreshes the UI count and destroys the coin.
 */
using UnityEngine;

public class MCollideCoin : MonoBehaviour 
{	
	#region SystemFunctions
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag(CGameTap.GAMECOIN_TAP) == false)
			return;
		MGameController.instance.CreateAudio(GameAudioType.ColCoin);
		
		MGameController.instance.AddCoin(1);
		MUiController.instance.UpdateCoin();
		
		GameObject.DestroyObject(other.gameObject);
	}
	#endregion
}
