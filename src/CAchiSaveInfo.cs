/*
 * Serializable progress record for one achievement: current value, target value and whether its
 * award was claimed.
 */
using System;

[Serializable]
public class CAchiSaveInfo
{
	public int curProcess;
	public int tarProcess;
	public bool hadGetAward;
}
