using UnityEngine;
/// <summary>
/// SyncPrefData.cs가 너무 많은 역할을 담당하고 있으니
/// 얘를 보면 이 클래스가 베스트 스코어 같은 토탈로 계속 임계점이 증가하는
/// 유형의 값을 싱크하는 역할을 하는지알 수 있다.
/// </summary>
public class ScoreSyncronizer : MonoBehaviour {

	public UILabel bestScore;
	public TimeTicker syncTicker;

	/// <summary>
	/// Empty string concatenation turns the long pref value into label text.
	/// </summary>
	public void syncBestScore() {
		bestScore.text = string.Empty + 
			PrefManager.instance.getLongValue("bestScore");
	}
}
