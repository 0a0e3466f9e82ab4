/// <summary>
/// IDLE is 0, so a default GameState is IDLE, not NONE.
/// </summary>
public enum GameState
{
	IDLE,
	PAUSE,
	NONE
}
