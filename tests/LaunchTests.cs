/*
 * Follows the launch on the host clock. Partway through the loading wait the bar is about half
 * full and there is no menu. After the wait the start screen, its music, the coins and the
 * connection are ready. Coins set before quitting come back after a relaunch on the same save.
 */
using UnityEngine;
using Xunit;

public class LaunchTests
{
	[Fact]
	public void LoadingThenStartScreenAndQuitSaves()
	{
		string save = Launch.NewSave();
		Host.Reset(save);
		Scene.Build();
		Host.Run(1.5f);
		float half = Launch.On("LoadBar").GetComponent<UISprite>().fillAmount;
		Assert.InRange(half, 0.4f, 0.6f);
		Assert.Null(Launch.On("ShowLevel"));
		// 1.5 plus 1.7 seconds makes the 3.2 that Launch.Start waits.
		Host.Run(1.7f);
		Assert.Null(Launch.On("LoadBar"));
		Assert.NotNull(Launch.On("StartBg"));
		Assert.NotNull(Launch.On("ShowLevel"));
		Assert.Equal("start_music", MGameController.instance.gAudio.musicSource.clip.name);
		Assert.Equal("Show", Launch.On("ShowCharacter0 (Clone)").GetComponent<Animator>().state);
		Assert.Equal(1000, MDataSave.instance.Coin);
		Assert.Equal(GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Empty(Host.Errors);

		MDataSave.instance.Coin = 777;
		Host.Quit();
		Launch.Start(save);
		Assert.Equal(777, MDataSave.instance.Coin);
	}
}
