	
/// <summary>
/// This level variant ends the game once the life count reaches zero or below.
/// </summary>
[System.Serializable]
public class CLevelAssemble : CLevel
{
	public CLevelAssemble()
	{
	}
	
	public override bool MonitorGameEnd(int lifeNum)
	{
		if(lifeNum <= 0)
			return true;
		return false;
	}
}
