/*
 * Holds the round's score and the best score, loading the best score from "bestScore" at Start.
 * Each increase updates the rolling display and raises the best score when it is beaten. The best
 * score is written back only when saveData runs.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	public static ScoreManager instance { get; set; }
	
	public UILabel scoreText;
	public Saver saver;
	
	public QbRollingNumbers scoreRolling;
	
	public const string BEST_SCORE_PREF_NAME = "bestScore";
	
	private long score;
	private long bestScore;
	
	
	
	
	void Awake(){
		
		if(instance == null){
			instance = GetComponent<ScoreManager>();
		}
    }
	
	void Start(){
		loadData();
	}
	
	public void increaseSocre()
	{
		increaseScore(LevelManager.scoreIncreaseAmount);
	}
	//Increases the score by 'addition'.
	public void increaseScore(long addition){
		score += addition;
		scoreRolling.MoveToTime(0, score);
		
		// Example: with a best of 120, a score rising from 100 to 130 makes the best 130.
		if(bestScore < score)
		{
			bestScore = score;
		}
	}
	
	public long getScore()
	{
		return score;	
	}
	public long getBestScore()
	{
		return bestScore;	
	}
	private void loadData()
	{
		bestScore = PrefManager.instance.getLongValue(BEST_SCORE_PREF_NAME);
	}	
	
	public void saveData()
	{
		PrefManager.instance.setLongValue(BEST_SCORE_PREF_NAME, bestScore);	
	}
}
