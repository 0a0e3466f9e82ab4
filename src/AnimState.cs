/// <summary>
/// SQUASH is 0, so a default AnimState is SQUASH, not NONE.
/// </summary>
public enum AnimState
{
	SQUASH,
	STRETCH,
	NONE
}
