// Stand-in for the leaderboard and achievement service: no sign-in and nothing sent; it keeps what was
// reported and asked so a run can show it.
using System.Collections.Generic;
using UnityEngine;

public class SocialPlatformManager : MonoBehaviour
{
	static SocialPlatformManager instance;

	public readonly List<long> leaderBoardScores = new List<long>();
	public readonly Dictionary<int, double> achievements = new Dictionary<int, double>();
	public int leaderBoardShown;
	public int achievementsShown;

	public static SocialPlatformManager Instance
	{
		get { return ServiceObject.get(ref instance); }
	}

	public void ReportLeaderBoardScore(long score)
	{
		leaderBoardScores.Add(score);
	}

	public void ReportAchievementProgress(int id, double progress)
	{
		achievements[id] = progress;
	}

	/// Reports the value only when the group's current value is lower.
	public void checkIfLowerThanCurrentAcheivementValueThenReport(int group, long value)
	{
		double current;
		if (!achievements.TryGetValue(group, out current) || current < value)
		{
			ReportAchievementProgress(group, value);
		}
	}

	public void ShowLeaderBoard()
	{
		leaderBoardShown++;
	}

	public void ShowAchivements()
	{
		achievementsShown++;
	}
}
