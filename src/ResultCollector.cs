/*
 * Keeps named integer scores, each tied to labels that show its current value, and gives
 * subclasses hooks to react. earnScore and loseScore both add the amount through applyScore, which
 * finds the entry by id with a linear search, updates it and refreshes its labels. Each then calls
 * its own virtual hook. Start pushes every initial score to its labels.
 */
using UnityEngine;
/// <summary>
/// 게임에서 발생하는 점수(스코어)들을 처리해주는 것은 ScoreManager가 하지만
/// 플레이어가 게임에서 얼마나 많은 현황을 가지고 있느냐는 다른 문제.
/// 그래서 이를 데이터로 관리 해야 하기에 그 것을 담당하는 클래스
/// </summary>
public class ResultCollector : MonoBehaviour {

	[System.Serializable]
	public struct ScoreData {
		public string id;
		public int score;
		public UILabel[] syncLabel;
	}

	public ScoreData[] scores;

	protected virtual void Start() {
		for (int i = 0; i < scores.Length; i++) {
			syncLabel(scores[i].syncLabel, scores[i].score, i);
		}
	}

	public void earnScore(string scoreID, int score) {
		applyScore(scoreID, score);
		onEarnScore(scoreID, score);
	}

	/// <summary>
	/// The amount is added exactly as given, so a loss must be passed as a negative number.
	/// </summary>
	public void loseScore(string scoreID, int score) {
		applyScore(scoreID, score);
		onLoseScore();
	}

	void applyScore(string scoreID, int score) {
		int index = indexOf(scoreID);
		if (index.Equals(-1)) {
			Debug.Log("out of index in score");
			return;
		}
		scores[index].score += score;
		syncLabel(scores[index].syncLabel, scores[index].score, index);
	}

	public virtual void syncLabel(UILabel[] labels, int currentScore, int scoreID) {
		for (int i = 0; i < labels.Length; i++) {
			labels[i].text = currentScore.ToString();
		}
	}

	int indexOf(string scoreID) {
		for (int i = 0; i < scores.Length; i++) {
			if (scores[i].id.Equals(scoreID)) {
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Logs and returns -1 when no entry has this id.
	/// </summary>
	public int getScore(string scoreID) {
		if (indexOf(scoreID).Equals(-1)) {
			Debug.Log("out of index in score");
			return -1;
		}
		return scores[indexOf(scoreID)].score;
	}

	public void reportScoreToLeaderBoard(string scoreID) {
		SocialPlatformManager.Instance.ReportLeaderBoardScore(getScore(scoreID));
	}

	public virtual void onEarnScore(string scoreID, int score) {
	}

	public virtual void onLoseScore() {
	}

	public virtual void save() {
	}
}
