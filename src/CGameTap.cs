/// <summary>
/// String constants, one each for wall, barrier, player, target and coin objects.
/// </summary>
public class CGameTap
{
	public const string WALL_TAP = "Wall";
	public const string BARRIER_TAP = "Barrier";
	public const string GAMEPLAYER_TAP = "GamePlayer";
	public const string GAMETARGET_TAP = "GameTarget";
	public const string GAMECOIN_TAP = "Coin";
}
