/// <summary>
/// Integer codes for game states, from loading and menus through pause, teaching and running.
/// </summary>
public class CGameProgress
{
	public const int GAME_LOAD = 0;
	public const int START_MENU = 10;
	public const int PLAYER_DIE = 20;
	public const int PLAYER_WIN = 25;
	public const int RUN_PAUSE = 30;
	public const int RUN_TEACH = 40;
	public const int TARGET_RUN = 50;
	public const int PLAYER_RUN = 60;
	public const int REAL_RUN = 70;
}
