/// <summary>
/// NORMAL is 0 and so the default; SPEED is 1, TANK 2.
/// </summary>
public enum MonsterType
{
	NORMAL,
	SPEED,
	TANK
}
