/// <summary>
/// Values kept for the whole run, across scene loads.
/// </summary>
public class StaticData {

	public static int playTime = 0;
}
