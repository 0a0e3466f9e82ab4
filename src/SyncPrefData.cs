/*
 * Reads an int or long preference named prefName, chosen by dataType, and writes its text to every
 * label in displayer.
 */
using UnityEngine;

public class SyncPrefData : MonoBehaviour {

	public UILabel[] displayer;
	public TimeTicker syncTicker;
	public DataType dataType;
	public string prefName;
	private string dataText;

	public void syncronize() {
		switch (dataType) {
		case DataType.Int:
			int intValue = PrefManager.instance.getIntValue(prefName);
			dataText = intValue.ToString();
			break;
		case DataType.Long:
			long longValue = PrefManager.instance.getLongValue(prefName);
			dataText = longValue.ToString();
			break;
		}

		// A dataType matching neither case leaves the previous text in place.
		for (int i = 0; i < displayer.Length; i++) {
			displayer[i].text = dataText;
		}
	}
}
