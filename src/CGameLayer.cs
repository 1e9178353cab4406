/// <summary>
/// Holds two integer layer numbers, one for walls and one for barriers.
/// </summary>
public class CGameLayer
{
	public const int WALL_LAYER = 10;
	public const int BARRIER_LAYER = 12;
}
