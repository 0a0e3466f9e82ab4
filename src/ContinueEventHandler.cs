/*
 * Restarts play by reloading the scene that is currently loaded.
 */
using UnityEngine;

public class ContinueEventHandler : MonoBehaviour {
	
	void Start()
	{
	}
	
	public void restartGame()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
}
