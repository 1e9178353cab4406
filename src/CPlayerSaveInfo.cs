/*
 * Serializable character save data: the selected index plus one bought flag and one
 * achievement-unlocked flag per character.
 */
using System;

[Serializable]
public class CPlayerSaveInfo
{
	public int selectIndex;					// 当前选择的角色
	public bool[] hadBuy;						// 保存是否买下（此处指用钻石买一次之后就直接拥有）物品的bool数组
	public bool[] hadUnLock;					// 保存是否解锁（此处指当成就达到要求时）物品的bool数组
}
