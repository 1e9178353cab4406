using UnityEngine;

public enum GameAudioType
{
	ColCoin,
	ColObstacle,
	AniRight,
	PassWall
}

public enum GameMusicType
{
	Start,
	Run
}

/// <summary>
/// 游戏音频
/// </summary>
[System.Serializable]
public class CGameAudio
{
	/// <summary>
	/// 音效存活时间
	/// </summary>
	private const int AUDIO_LIFE = 2;

	/// <summary>
	/// 碰撞到障碍的音频
	/// </summary>
	public GameObject colObstacleAudio;

	/// <summary>
	/// 碰撞到金币的音频
	/// </summary>
	public GameObject colCoinAudio;

	/// <summary>
	/// 正确穿过大门的音频
	/// </summary>
	public GameObject passWallAudio;

	/// <summary>
	/// 变化人物形态的音频
	/// </summary>
	public GameObject aniRightAudio;

	/// <summary>
	/// 音乐片段
	/// </summary>
	public AudioSource musicSource;

	/// <summary>
	/// 初始音乐
	/// </summary>
	public AudioClip startMusic;

	/// <summary>
	/// 跑步音乐
	/// </summary>
	public AudioClip runMusic;

	/// <summary>
	/// 是否开启游戏音效
	/// </summary>
	public bool playAudio = true; 

	/// <summary>
	/// 是否开启音乐
	/// </summary>
	public bool playMusic = true;

	/// <summary>
	/// 创建游戏音频
	/// </summary>
	/// <param name="audioType">游戏音频类型</param>
	public void CreateAudio(GameAudioType audioType)
	{
		// Stays null for any audio type not listed below, and the volume line would then throw.
		GameObject go = null;

		switch (audioType)
		{
			case GameAudioType.ColCoin:

				go = Object.Instantiate(colCoinAudio) as GameObject;

				break;	

			case GameAudioType.ColObstacle:

				go = Object.Instantiate(colObstacleAudio) as GameObject;
				
				break;

			case GameAudioType.AniRight:

				go = Object.Instantiate(aniRightAudio) as GameObject;

				break;

			case GameAudioType.PassWall:

				go = Object.Instantiate(passWallAudio) as GameObject;

				break;
		}

		// Muted sounds are still created, only at zero volume, so callers never need to check
		// playAudio.
		go.GetComponent<AudioSource>().volume = playAudio ? 1 : 0;
		// Each sound object removes itself after AUDIO_LIFE seconds, so clips longer than 2
		// seconds are cut off.
		Object.DestroyObject(go, AUDIO_LIFE);
	}

	/// <summary>
	/// 播放音乐
	/// </summary>
	/// <param name="musicType">音乐类型</param>
	public void PlayMuisc(GameMusicType musicType)
	{
		// Any other music type keeps whatever clip is already set and simply restarts it.
		switch (musicType)
		{
			case GameMusicType.Run:

				musicSource.clip = runMusic;

				break;

			case GameMusicType.Start:

				musicSource.clip = startMusic;

				break;
		}

		musicSource.Play();
	}

	/// <summary>
	/// 设置音乐开关
	/// </summary>
	public void SetMusicPlay()
	{
		// Toggles the music flag; the overload below also applies it to the music source volume.
		SetMusicPlay(!playMusic);
	}

	/// <summary>
	/// 强设置音乐开关
	/// </summary>
	public void SetMusicPlay(bool value)
	{
		playMusic = value;
		musicSource.volume = playMusic ? 1 : 0;
	}

	public void SetAudioPlay()
	{
		SetAudioPlay(!playAudio);
	}

	public void SetAudioPlay(bool value)
	{
		// Only the flag changes; sounds already playing keep their volume, and the setting applies
		// from the next CreateAudio.
		playAudio = value;
	}
}
