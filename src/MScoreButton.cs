/*
 * Dispatches the result screen buttons by buttonType's name. Replay restarts straight into the run
 * menu, while BackToMenu clears the level through DealCurLevel and rebuilds the start screen and
 * its preview.
 */
using UnityEngine;
public enum ScoreButtonType {
	Replay,
	BackToMenu
}

public class MScoreButton : MonoBehaviour {

	public ScoreButtonType buttonType;
	
	private void OnClick()
	{
		Invoke(buttonType.ToString() , 0f);
	}
	
	private void BackToMenu()
	{
		MGameController.instance.DealCurLevel();
		MUiController.instance.SetScoreShow (false);
		MUiController.instance.SetStartMenuShow (true);
		MUiController.instance.SetStartBgShow (true);
		MUiController.instance.SetStartMenuButtonShow (true);
		MGameController.instance.ShowPlayerInStart ();
		MGameController.instance.StartShow ();
		MUiController.instance.SetMidBlackShow(false);
	}
	
	private void Replay()
	{
		MGameController.instance.ReplayGame();
		MUiController.instance.SetScoreShow (false);
		MUiController.instance.SetRunMenuShow (true);
		MUiController.instance.SetMidBlackShow(false);
	}
}
