using UnityEngine;

public class CommonResultEventHandler : ResultEventHandler {
	
	
	public UILabel scoreLabelRolling;
	
	public UILabel bestScoreLabel;
	
	public string coinResultCollectorId;
	public UILabel currentCoinLabel;
	
	protected override void Start ()
	{
		// The base Start reports the score and saves the result before any label here is filled.
		base.Start();
		
		scoreLabelRolling.text = result.getScore(reportLeaderBoardId).ToString();
		
		setViewAndSaveBestScore();
		setViewCurrentCoin();
	}
	
	protected virtual void setViewAndSaveBestScore()
	{
		long savedHighestScore = PrefManager.instance.getLongValue("bestScore");
		
		long currentScore = result.getScore(reportLeaderBoardId);
		
		// Keeps the larger value and writes it under "bestScore", the same key ScoreManager uses.
		savedHighestScore = savedHighestScore >= currentScore ? savedHighestScore:currentScore;
		
		bestScoreLabel.text = savedHighestScore.ToString();
		PrefManager.instance.setLongValue("bestScore", savedHighestScore);
	}
	
	protected virtual void setViewCurrentCoin()
	{
		// The base Start has already saved this round's coins, so the saved total is shown; for example
		// 500 saved plus 40 collected shows 540.
		long saveCoin = PrefManager.instance.getLongValue("coin");
		
		currentCoinLabel.text = saveCoin.ToString();
	}
}
