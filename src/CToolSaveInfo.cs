/*
 * Serializable tool save data: the selected tool index and one bought flag per tool.
 */
using System;

[Serializable]
public class CToolSaveInfo
{
	public int selectIndex;
	public bool[] hadBuy;
}
