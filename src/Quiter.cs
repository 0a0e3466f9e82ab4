/*
 * Deactivates the assigned target object when quit is called.
 */
using UnityEngine;

public class Quiter : MonoBehaviour {
	
	public GameObject target;
	
	public void quit()
	{
		this.target.SetActive(false);
	}
}
