/*
 * Spawns a random number of pooled reward objects at random spots in a screen-sized area centred
 * on zero. Each one is sent to the UI target's current position with two short random timing
 * values.
 */
using UnityEngine;

public class RewardSomething : MonoBehaviour {

	public EZObjectPools.EZObjectPool rewardPool;
	public int minSomethingNum;
	public int maxSomethingNum;
	public Camera uiCamera;
	public Transform moveTargetUITrans;

	Vector3 moveTarget = Vector3.zero;
	Vector2 uiBoundary;

	void Awake() {
		uiBoundary = new Vector2(Screen.width, Screen.height);
	}

	public void playRewardAnimation() {

		// The max is raised by one because the int overload of Random.Range excludes its upper
		// bound, so min 2 and max 4 gives 2 to 4.
		int rewardCoinNum = Random.Range(minSomethingNum, maxSomethingNum + 1);
		for (int i = 0; i < rewardCoinNum; i++) {

			float xBoundary = uiBoundary.x / 2;
			float yBoundary = uiBoundary.y / 2;

			float xPos = Random.Range(-xBoundary, xBoundary);
			float yPos = Random.Range(yBoundary, -yBoundary);
			
			GameObject rewardCoin;
			rewardPool.TryGetNextObject(new Vector3(xPos, yPos, 0f), Quaternion.identity, out rewardCoin);
			rewardCoin.transform.localPosition = new Vector3(xPos, yPos, 0f);

			moveTarget = moveTargetUITrans.position;
			rewardCoin.GetComponent<Move>().moveInstantTargetAfter(
				moveTarget, Random.Range(0.1f, 0.2f), Random.Range(0.3f, 0.5f)
			);
		}
	}
}
