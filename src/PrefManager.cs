using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Saved numbers by key. A missing key reads 0, and an int and a long saved under one key are the same
/// number. Not a scene object, so any Awake can use it.
/// </summary>
public class PrefManager {

	public static PrefManager instance { get; } = new PrefManager();

	public int getIntValue(string key) {
		return ObscuredPrefs.GetInt(key);
	}

	public void setIntValue(string key, int value) {
		ObscuredPrefs.SetInt(key, value);
	}

	public long getLongValue(string key) {
		return ObscuredPrefs.GetLong(key);
	}

	public void setLongValue(string key, long value) {
		ObscuredPrefs.SetLong(key, value);
	}

	public void addLongValue(string key, long addition) {
		setLongValue(key, getLongValue(key) + addition);
	}
}
