/// <summary>
/// NORMAL is 0 and so the default; UNIQUE is 1, LEGEND 2.
/// </summary>
public enum CharacterType
{
	NORMAL,
	UNIQUE,
	LEGEND
}
