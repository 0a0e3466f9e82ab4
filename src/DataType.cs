/// <summary>
/// Int is 0 and so the default; Long is 1.
/// </summary>
public enum DataType
{
	Int,
	Long
}
