using System;

// 保存价动作教学的Key
[Serializable]
public class CTeachSaveInfo
{
	public bool aniTeach;		// 是否是第一次玩动作教学
	public bool reviveTeach;	// 是否是第一次玩复活提示
}
