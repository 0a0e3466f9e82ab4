// Stand-in for the billing service: nothing is sold. Every purchase answers unpaid, so the reward never
// runs; only a test's own call to answerPaidForTest makes this instance answer paid.
using System.Collections.Generic;
using UnityEngine;

public class IapManager : MonoBehaviour
{
	static IapManager instance;

	public readonly List<int> requests = new List<int>();

	bool answersPaid;

	public static IapManager Instance
	{
		get { return ServiceObject.get(ref instance); }
	}

	public void answerPaidForTest()
	{
		answersPaid = true;
	}

	public void buy(int index, EventDelegate onReward, bool isConsumable)
	{
		requests.Add(index);
		if (answersPaid)
		{
			onReward.Execute();
		}
	}
}
