/*
 * Shows or hides an option group through its tweens. The group is activated before its tweens play
 * forward, and they play in reverse to hide it; isShowing records which way they last played.
 */
using UnityEngine;

public class OptionShower : MonoBehaviour {
	
	public GameObject optionGroup; 	
	public OptionTweenReseter optionGroupAnim;
	
	public bool isShowing;
	
	public void toggle()
	{
		if(isShowing)
		{
			optionGroupAnim.playReverse();
			isShowing = false;
		}
		else
		{
			optionGroup.SetActive(true);
			optionGroupAnim.playForward();
			isShowing = true;
		}
		
	}
	
	public void hide()
	{
		optionGroupAnim.playReverse();
		isShowing = false;
	}
}
