/*
 * Handles the settings buttons by name. The music and sound buttons first toggle playback in
 * MGameController and then refresh their icon in MUiController, and closing brings back the start
 * buttons.
 */
using UnityEngine;
public enum SetButtonType
{
	SetMusic,
	SetAudio,
	CloseMenu
}

public class MSetButton : MonoBehaviour {

	public SetButtonType ButtonType;
	
	private void OnClick()
	{
		Invoke(ButtonType.ToString() , 0f);
	}
	
	private void SetMusic()
	{
		MGameController.instance.SetMusicPlay();
		MUiController.instance.SetMusicImg();
	}
	
	private void SetAudio()
	{
		MGameController.instance.SetAudioPlay();
		MUiController.instance.SetAudioImg();
	}
	
	private void CloseMenu()
	{
		MUiController.instance.SetSetMenuShow(false);
		MUiController.instance.SetStartMenuButtonShow(true);
	}
}
