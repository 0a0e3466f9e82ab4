public class TanMath {

	/// <summary>
	/// NaN and -0 both fail the test and come back unchanged.
	/// </summary>
	public static float Abs(float value) {
		return value < 0 ? -value : value;
	}
}
