using System.Collections.Generic;
using UnityEngine;

public class TurnManager : MonoBehaviour
{
	public List<EventDelegate> onTurnChange = new List<EventDelegate>();

	private long turn;

	public long getTurn() {
		return turn;
	}

	/// <summary>
	/// The count goes up before the listeners run, so they read the new turn.
	/// </summary>
	public void goNextTurn() {
		turn++;
		EventDelegate.Execute (onTurnChange);
	}
}
