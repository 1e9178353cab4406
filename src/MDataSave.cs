/*
 * Keeps the player's selections, purchases, unlocks, tutorial flags, achievements, coins, gems,
 * best score and game count in memory, and stores them in PlayerPrefs as letter-encoded strings.
 * Awake sets the static instance and calls LoadGame. If any of five section keys is empty,
 * FirstGame writes defaults and saves at once; otherwise each section is decoded from its key.
 * Each number is shifted by MIN_NUM and written in base 6 using the letters in LOCK_CHAR_ARR, and
 * booleans become two fixed numbers. Apart from UnlockCurPlayer, the public setters change memory
 * only, so SaveGame must run for changes to persist.
 */
using System;
using UnityEngine;

public class MDataSave : MonoBehaviour
{
	private const string PLAYER_INFO = "AD31SSEK908YZW";
	private const string TOOL_INFO = "B87JAPOVS1RQC1";
	private const string ACHI_INFO = "O1P24VAGKEY4GA";
	private const string TEACH_INFO = "DERR1GA9JKA20JW";
	private const string DATA_INFO = "DW761SGSLK10EZ";
	private const string OPTIONS_INFO = "E1RIW7ESAD435W";
	public static MDataSave instance;
	public CDataSaveInfo dataInfo;
	public CPlayerSaveInfo playerInfo;
	public CToolSaveInfo toolInfo;
	public CTeachSaveInfo teachInfo;
	public CAchiSaveInfo[] achiInfos;
	/// <summary>
	/// Added before encoding and removed after decoding; since 10000 is above 6^5 = 7776, any
	/// non-negative value encodes to at least six letters.
	/// </summary>
	private int MIN_NUM = 10000;
	private int LOCK_CHAR_LENGTH = 6;
	/// <summary>
	/// The digit alphabet: a letter's index is its base-6 value, so Q is 0 and X is 5. Its length
	/// must equal LOCK_CHAR_LENGTH.
	/// </summary>
	private char[] LOCK_CHAR_ARR = new char[]
	{
		'Q',
		'A',
		'Z',
		'W',
		'S',
		'X'
	};
	/// <summary>
	/// D separates items of one array, E separates fields of one record, and C separates
	/// achievement records. None of these letters is in LOCK_CHAR_ARR, so a split never cuts
	/// through an encoded number.
	/// </summary>
	private char PER_DATA_DIFF_CHAR = 'E';
	private char PER_DATA_DIFF_CHAR2 = 'C';
	private char SAME_DATA_DIFF_CHAR = 'D';
	/// <summary>
	/// Booleans are stored as these numbers. Decoding treats only 1024 as true, so any other value,
	/// including a damaged one, reads as false.
	/// </summary>
	private int BOOL_TRUE_NUM = 1024;
	private int BOOL_FALSE_NUM = 2024;
	/// <summary>
	/// Upper limits applied by AddCoin, SetScore and AddGem.
	/// </summary>
	private int MAX_COIN = 99999999;
	private int MAX_SCORE = 99999999;
	private int MAX_GEM = 9999999;
	public int PlayerIndex
	{
		get
		{
			return this.playerInfo.selectIndex;
		}
		set
		{
			this.playerInfo.selectIndex = value;
		}
	}
	public int ToolIndex
	{
		get
		{
			return this.toolInfo.selectIndex;
		}
		set
		{
			this.toolInfo.selectIndex = value;
		}
	}
	public int Coin
	{
		get
		{
			return this.dataInfo.coin;
		}
		set
		{
			this.dataInfo.coin = value;
		}
	}
	public int Gem
	{
		get
		{
			return this.dataInfo.gem;
		}
		set
		{
			this.dataInfo.gem = value;
		}
	}
	public int Score
	{
		get
		{
			return this.dataInfo.score;
		}
		set
		{
			this.dataInfo.score = value;
		}
	}
	public int Count
	{
		get
		{
			return this.dataInfo.gameCount;
		}
		set
		{
			this.dataInfo.gameCount = value;
		}
	}
	public bool ReviveTeach
	{
		get
		{
			return this.teachInfo.reviveTeach;
		}
		set
		{
			this.teachInfo.reviveTeach = value;
		}
	}
	public bool AniTeach
	{
		get
		{
			return this.teachInfo.aniTeach;
		}
		set
		{
			this.teachInfo.aniTeach = value;
		}
	}
	/// <summary>
	/// The instance is set before loading so other code can reach it. Loading calls into
	/// MGameController.instance and MUiController.instance, so both must already be assigned when
	/// this runs.
	/// </summary>
	private void Awake()
	{
		MDataSave.instance = this;
		this.LoadGame();
	}
	private void DeleteSave()
	{
		PlayerPrefs.DeleteKey(MDataSave.PLAYER_INFO);
		PlayerPrefs.DeleteKey(MDataSave.TOOL_INFO);
		PlayerPrefs.DeleteKey(MDataSave.ACHI_INFO);
		PlayerPrefs.DeleteKey(MDataSave.TEACH_INFO);
		PlayerPrefs.DeleteKey(MDataSave.DATA_INFO);
		PlayerPrefs.DeleteKey(MDataSave.OPTIONS_INFO);
	}
	private void InitPlayerInfo()
	{
		this.playerInfo = new CPlayerSaveInfo();
		this.playerInfo.selectIndex = 0;
		this.playerInfo.hadBuy = new bool[]
		{
			true,
			false,
			false,
			false,
			false
		};
		this.playerInfo.hadUnLock = new bool[]
		{
			true,
			false,
			false,
			false,
			false
		};
	}
	private void InitToolInfo()
	{
		this.toolInfo = new CToolSaveInfo();
		this.toolInfo.selectIndex = 0;
		this.toolInfo.hadBuy = new bool[]
		{
			true,
			false
		};
	}
	private void InitTeachInfo()
	{
		this.teachInfo = new CTeachSaveInfo();
		this.teachInfo.aniTeach = false;
		this.teachInfo.reviveTeach = false;
	}
	/// <summary>
	/// Clears progress and award flags but keeps each tarProcess, so targets come from whatever the
	/// achiInfos array already holds.
	/// </summary>
	private void InitAchiInfo()
	{
		foreach (CAchiSaveInfo achiInfo in this.achiInfos)
		{
			achiInfo.curProcess = 0;
			achiInfo.hadGetAward = false;
		}
	}
	/// <summary>
	/// Fills the dataInfo object already held in the field; unlike the other Init methods, it does
	/// not create a new one.
	/// </summary>
	private void InitDataInfo()
	{
		this.dataInfo.coin = 1000;
		this.dataInfo.gem = 1;
		this.dataInfo.score = 0;
		this.dataInfo.gameCount = 0;
	}
	private void InitOptionsInfo()
	{
		MGameController.instance.SetMusicPlay(true);
		MUiController.instance.SetMusicImg();
		MGameController.instance.SetAudioPlay(true);
		MUiController.instance.SetAudioImg();
	}
	/// <summary>
	/// Saves straight after writing defaults so that the next LoadGame finds every checked key
	/// filled.
	/// </summary>
	private void FirstGame()
	{
		this.InitPlayerInfo();
		this.InitToolInfo();
		this.InitTeachInfo();
		this.InitAchiInfo();
		this.InitDataInfo();
		this.InitOptionsInfo();
		this.SaveGame();
	}
	public int GetAhiCurProcess(int index)
	{
		return this.achiInfos[index].curProcess;
	}
	public int GetAchiTarProcess(int index)
	{
		return this.achiInfos[index].tarProcess;
	}
	public bool CheckAchiGet(int index)
	{
		return this.achiInfos[index].hadGetAward;
	}
	/// <summary>
	/// Clamps at the target. Example: with curProcess 8 and tarProcess 10, a delta of 5 gives 13,
	/// which is stored as 10.
	/// </summary>
	public void AddAchiCurProcess(int index, int delta)
	{
		int process = this.achiInfos[index].curProcess + delta;
		this.achiInfos[index].curProcess = ((process < this.achiInfos[index].tarProcess) ? process : this.achiInfos[index].tarProcess);
	}
	/// <summary>
	/// Progress only moves up. Example: with curProcess 6 and tarProcess 10, a process of 4 leaves
	/// 6, 7 sets 7, and 12 sets 10.
	/// </summary>
	public void ResetAchiCurProcess(int index, int process)
	{
		if (process >= this.achiInfos[index].tarProcess)
		{
			this.achiInfos[index].curProcess = this.achiInfos[index].tarProcess;
		}
		else if (process > this.achiInfos[index].curProcess)
		{
			this.achiInfos[index].curProcess = process;
		}
	}
	public void CompleteCurAchi(int index)
	{
		this.achiInfos[index].hadGetAward = true;
	}
	public bool CheckCurPlayerBuy(int index)
	{
		return this.playerInfo.hadBuy[index];
	}
	public bool CheckCurPlayerUnlock(int index)
	{
		return this.playerInfo.hadUnLock[index];
	}
	public bool CheckCurToolBuy(int index)
	{
		return this.toolInfo.hadBuy[index];
	}
	public void SelectPlayer(int index)
	{
		this.playerInfo.selectIndex = index;
	}
	public void BuySelectPlayer(int index)
	{
		this.playerInfo.hadBuy[index] = true;
	}
	public void SelectTool(int index)
	{
		this.toolInfo.selectIndex = index;
	}
	public void BuySelectTool(int index)
	{
		this.toolInfo.hadBuy[index] = true;
	}
	/// <summary>
	/// Caps at MAX_COIN. Example: 99999990 plus 20 is stored as 99999999. A negative amount
	/// subtracts.
	/// </summary>
	public void AddCoin(int coin)
	{
		int total = this.Coin + coin;
		this.Coin = ((total < this.MAX_COIN) ? total : this.MAX_COIN);
	}
	/// <summary>
	/// Keeps the best score: the new score is capped first, then kept only if it beats the stored
	/// one.
	/// </summary>
	public void SetScore(int score)
	{
		int cappedScore = (score < this.MAX_SCORE) ? score : this.MAX_SCORE;
		this.Score = ((cappedScore < this.Score) ? this.Score : cappedScore);
	}
	public void AddGem(int gem)
	{
		int total = this.Gem + gem;
		this.Gem = ((total < this.MAX_GEM) ? total : this.MAX_GEM);
	}
	/// <summary>
	/// Unlike the other setters, this one saves immediately after changing memory.
	/// </summary>
	public void UnlockCurPlayer(int index)
	{
		this.playerInfo.hadUnLock[index] = true;
		this.SaveGame();
	}
	/// <summary>
	/// Adds MIN_NUM, then writes base-6 digits least significant first. Example: 5 becomes 10005,
	/// which is 1,1,4,1,5,3 in base 6 and is written reversed as "WXASAA". data must be at least
	/// -MIN_NUM, or the digit index goes negative and throws. The math runs in double, so values up
	/// to the caps come back exactly.
	/// </summary>
	private string LockIntToString(int data)
	{
		double rest = this.MIN_NUM + data;
		string text = string.Empty;
		int higher = (int)(rest / this.LOCK_CHAR_LENGTH);
		while (higher != 0)
		{
			text += this.LOCK_CHAR_ARR[(int)(rest % this.LOCK_CHAR_LENGTH)].ToString();
			rest = higher;
			higher = (int)(rest / this.LOCK_CHAR_LENGTH);
		}
		text += this.LOCK_CHAR_ARR[(int)(rest % this.LOCK_CHAR_LENGTH)].ToString();
		return text;
	}
	/// <summary>
	/// Reverses LockIntToString: the letter at position i adds its index times 6^i. Example:
	/// "WXASAA" gives 3+30+36+864+1296+7776 = 10005, and minus MIN_NUM that is 5. Characters
	/// outside the alphabet add nothing.
	/// </summary>
	private int UnlockStringToInt(string data)
	{
		double sum = 0.0;
		for (int i = 0; i < data.Length; i++)
		{
			for (int j = 0; j < this.LOCK_CHAR_LENGTH; j++)
			{
				if (data[i] == this.LOCK_CHAR_ARR[j])
				{
					sum += j * Mathf.Pow(this.LOCK_CHAR_LENGTH, i);
					break;
				}
			}
		}
		return (int)(sum - this.MIN_NUM);
	}
	/// <summary>
	/// The trailing D is cut off at the end. An empty array leaves an empty string, and Substring
	/// with length -1 then throws.
	/// </summary>
	private string LockIntArrToString(int[] data)
	{
		string text = string.Empty;
		foreach (int value in data)
		{
			text += this.LockIntToString(value);
			text += this.SAME_DATA_DIFF_CHAR.ToString();
		}
		return text.Substring(0, text.Length - 1);
	}
	/// <summary>
	/// An empty input still splits into one empty part, which decodes to -MIN_NUM, giving the array
	/// [-10000].
	/// </summary>
	private int[] UnLockStrToIntArr(string data)
	{
		string[] parts = data.Split(new char[]
		{
			this.SAME_DATA_DIFF_CHAR
		});
		int[] values = new int[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			values[i] = this.UnlockStringToInt(parts[i]);
		}
		return values;
	}
	private string LockBoolToString(bool data)
	{
		return this.LockIntToString(data ? this.BOOL_TRUE_NUM : this.BOOL_FALSE_NUM);
	}
	private bool UnlockStrToBool(string data)
	{
		return this.UnlockStringToInt(data) == this.BOOL_TRUE_NUM;
	}
	private string LockBoolArrToStr(bool[] data)
	{
		string text = string.Empty;
		foreach (bool value in data)
		{
			text += this.LockBoolToString(value);
			text += this.SAME_DATA_DIFF_CHAR.ToString();
		}
		return text.Substring(0, text.Length - 1);
	}
	private bool[] UnlockStrToBoolArr(string data)
	{
		string[] parts = data.Split(new char[]
		{
			this.SAME_DATA_DIFF_CHAR
		});
		bool[] values = new bool[parts.Length];
		for (int i = 0; i < parts.Length; i++)
		{
			values[i] = this.UnlockStrToBool(parts[i]);
		}
		return values;
	}
	private string JointStrArrToStr(string[] data, char diffChar)
	{
		string text = string.Empty;
		foreach (string part in data)
		{
			text += part;
			text += diffChar.ToString();
		}
		return text.Substring(0, text.Length - 1);
	}
	private string[] ApartStrToStrArr(string data, char diffChar)
	{
		return data.Split(new char[]
		{
			diffChar
		});
	}
	/// <summary>
	/// The saved layout is selectIndex E hadBuy E hadUnLock. Each bool array inside it is joined by
	/// D, so for five characters it holds five D-separated items.
	/// </summary>
	private void LockPlayerInfo()
	{
		string value = this.JointStrArrToStr(new string[]
		{
			this.LockIntToString(this.playerInfo.selectIndex),
			this.LockBoolArrToStr(this.playerInfo.hadBuy),
			this.LockBoolArrToStr(this.playerInfo.hadUnLock)
		}, this.PER_DATA_DIFF_CHAR);
		PlayerPrefs.SetString(MDataSave.PLAYER_INFO, value);
	}
	private void LockToolInfo()
	{
		string value = this.JointStrArrToStr(new string[]
		{
			this.LockIntToString(this.toolInfo.selectIndex),
			this.LockBoolArrToStr(this.toolInfo.hadBuy)
		}, this.PER_DATA_DIFF_CHAR);
		PlayerPrefs.SetString(MDataSave.TOOL_INFO, value);
	}
	private void LockTeachInfo()
	{
		string value = this.JointStrArrToStr(new string[]
		{
			this.LockBoolToString(this.teachInfo.aniTeach),
			this.LockBoolToString(this.teachInfo.reviveTeach)
		}, this.PER_DATA_DIFF_CHAR);
		PlayerPrefs.SetString(MDataSave.TEACH_INFO, value);
	}
	private void LockDataInfo()
	{
		string value = this.JointStrArrToStr(new string[]
		{
			this.LockIntToString(this.dataInfo.coin),
			this.LockIntToString(this.dataInfo.gem),
			this.LockIntToString(this.dataInfo.score),
			this.LockIntToString(this.dataInfo.gameCount)
		}, this.PER_DATA_DIFF_CHAR);
		PlayerPrefs.SetString(MDataSave.DATA_INFO, value);
	}
	private string LockOneAchiInfo(CAchiSaveInfo aInfo)
	{
		return this.JointStrArrToStr(new string[]
		{
			this.LockIntToString(aInfo.curProcess),
			this.LockIntToString(aInfo.tarProcess),
			this.LockBoolToString(aInfo.hadGetAward)
		}, this.PER_DATA_DIFF_CHAR);
	}
	/// <summary>
	/// Each record uses E between its three fields, and records are joined by C, so the two levels
	/// can be split apart again.
	/// </summary>
	private void LockAchiInfo()
	{
		string[] entries = new string[this.achiInfos.Length];
		for (int i = 0; i < entries.Length; i++)
		{
			entries[i] = this.LockOneAchiInfo(this.achiInfos[i]);
		}
		string value = this.JointStrArrToStr(entries, this.PER_DATA_DIFF_CHAR2);
		PlayerPrefs.SetString(MDataSave.ACHI_INFO, value);
	}
	/// <summary>
	/// Stored as plain text such as "True False", not letter-encoded; UnlockOptionsInfo reads it
	/// back with Convert.ToBoolean.
	/// </summary>
	private void LockOptionsInfo()
	{
		string value = MGameController.instance.IsPlayMusic.ToString() + " " + MGameController.instance.IsPlayAudio.ToString();
		PlayerPrefs.SetString(MDataSave.OPTIONS_INFO, value);
	}
	/// <summary>
	/// Fields are read by position, matching the order in LockPlayerInfo. Both bool arrays are
	/// replaced, so their lengths follow the saved data.
	/// </summary>
	private void UnlockPlayerInfo()
	{
		string[] fields = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.PLAYER_INFO), this.PER_DATA_DIFF_CHAR);
		this.playerInfo.selectIndex = this.UnlockStringToInt(fields[0]);
		this.playerInfo.hadBuy = this.UnlockStrToBoolArr(fields[1]);
		this.playerInfo.hadUnLock = this.UnlockStrToBoolArr(fields[2]);
	}
	private void UnlockToolInfo()
	{
		string[] fields = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.TOOL_INFO), this.PER_DATA_DIFF_CHAR);
		this.toolInfo.selectIndex = this.UnlockStringToInt(fields[0]);
		this.toolInfo.hadBuy = this.UnlockStrToBoolArr(fields[1]);
	}
	private void UnlockTeahInfo()
	{
		string[] fields = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.TEACH_INFO), this.PER_DATA_DIFF_CHAR);
		this.teachInfo.aniTeach = this.UnlockStrToBool(fields[0]);
		this.teachInfo.reviveTeach = this.UnlockStrToBool(fields[1]);
	}
	private void UnlockDataInfo()
	{
		string[] fields = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.DATA_INFO), this.PER_DATA_DIFF_CHAR);
		this.dataInfo.coin = this.UnlockStringToInt(fields[0]);
		this.dataInfo.gem = this.UnlockStringToInt(fields[1]);
		this.dataInfo.score = this.UnlockStringToInt(fields[2]);
		this.dataInfo.gameCount = this.UnlockStringToInt(fields[3]);
	}
	private CAchiSaveInfo UnlockOneAchiInfo(string data)
	{
		string[] fields = this.ApartStrToStrArr(data, this.PER_DATA_DIFF_CHAR);
		return new CAchiSaveInfo
		{
			curProcess = this.UnlockStringToInt(fields[0]),
			tarProcess = this.UnlockStringToInt(fields[1]),
			hadGetAward = this.UnlockStrToBool(fields[2])
		};
	}
	/// <summary>
	/// Writes into the existing achiInfos array by index; saved records beyond the array's length
	/// throw IndexOutOfRangeException.
	/// </summary>
	private void UnlockAchiInfo()
	{
		string[] entries = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.ACHI_INFO), this.PER_DATA_DIFF_CHAR2);
		for (int i = 0; i < entries.Length; i++)
		{
			this.achiInfos[i] = this.UnlockOneAchiInfo(entries[i]);
		}
	}
	/// <summary>
	/// The options key is not among those LoadGame checks, so it may be absent; both settings then
	/// default to on.
	/// </summary>
	private void UnlockOptionsInfo()
	{
		bool isPlayMusic = true;
		bool isPlayAudio = true;
		if (PlayerPrefs.HasKey(MDataSave.OPTIONS_INFO))
		{
			string[] options = this.ApartStrToStrArr(PlayerPrefs.GetString(MDataSave.OPTIONS_INFO), ' ');
			isPlayMusic = Convert.ToBoolean(options[0]);
			isPlayAudio = Convert.ToBoolean(options[1]);
		}
		MGameController.instance.SetMusicPlay(isPlayMusic);
		MUiController.instance.SetMusicImg();
		MGameController.instance.SetAudioPlay(isPlayAudio);
		MUiController.instance.SetAudioImg();
	}
	/// <summary>
	/// Each section writes its own key, so the order of these calls does not affect the stored
	/// result.
	/// </summary>
	public void SaveGame()
	{
		this.LockPlayerInfo();
		this.LockToolInfo();
		this.LockTeachInfo();
		this.LockAchiInfo();
		this.LockDataInfo();
		this.LockOptionsInfo();
	}
	/// <summary>
	/// PlayerPrefs.GetString returns an empty string for a missing key. If any one of the five
	/// sections is empty, FirstGame resets all of them, including those still present.
	/// </summary>
	private void LoadGame()
	{
		if (this.CheckStrNotNull(new string[]
		{
			PlayerPrefs.GetString(MDataSave.PLAYER_INFO),
			PlayerPrefs.GetString(MDataSave.TOOL_INFO),
			PlayerPrefs.GetString(MDataSave.TEACH_INFO),
			PlayerPrefs.GetString(MDataSave.ACHI_INFO),
			PlayerPrefs.GetString(MDataSave.DATA_INFO)
		}))
		{
			this.FirstGame();
		}
		else
		{
			this.UnlockPlayerInfo();
			this.UnlockToolInfo();
			this.UnlockTeahInfo();
			this.UnlockAchiInfo();
			this.UnlockDataInfo();
			this.UnlockOptionsInfo();
		}
	}
	/// <summary>
	/// Returns true as soon as any string is null or empty, and false only when every string has
	/// content.
	/// </summary>
	private bool CheckStrNotNull(string[] strs)
	{
		foreach (string text in strs)
		{
			if (text == null || text == string.Empty)
			{
				return true;
			}
		}
		return false;
	}
}
