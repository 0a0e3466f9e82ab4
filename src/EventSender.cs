using System.Collections.Generic;
using UnityEngine;

public class EventSender : MonoBehaviour {

	public List<EventDelegate> receivers = new List<EventDelegate>();

	public void sendEvent() {
		EventDelegate.Execute(receivers);
	}
}
