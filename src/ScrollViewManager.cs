/*
 * Drives a character selection scroll view. Characters whose "character" plus index preference is
 * 1 are drawn white and the rest black. When a child is centered it is scaled up and its position
 * tween starts, while the previous child is reset. The name, type label and select button then
 * show whether that character is unlocked; locked ones show "???" and hide the select button.
 */
using UnityEngine;

public class ScrollViewManager : MonoBehaviour {
	
	private const string CHARACTER_SPRITE = "CharacterSprite";
	private const string QUESTION = "???";
	
	
	public UICenterOnChild uiCenterOnChild;
	
	public UILabel chracterName;
	public UILabel chracterType;
	
	/// <summary>
	/// Index i must match both the "character"+i preference and CharacterData.instance.infos[i];
	/// each sprite's parent is the object the scroll view centers.
	/// </summary>
	public UISprite[] characterSprites; //this index = pref index, character array index = pref index
	
	public float scaleUpSize = 1.3f;
	
	private GameObject previousCenteredObj;
	
	public UIButton selectButton;
	
	void Start () {
		// Assigning onCenter replaces any earlier handler, so scaleUp runs whenever a child is
		// centered.
		uiCenterOnChild.onCenter =  scaleUp;
		
		refreshFromPref();
	}
	
	public void refreshFromPref()
	{
		
		for(int i = 0; i < characterSprites.Length; i++)
		{
			if(PrefManager.instance.getIntValue("character" + i).Equals(1))
			{
				characterSprites[i].color = Color.white;
			}
			else
			{
				characterSprites[i].color = Color.black;
			}
		}
	}
	
	private void scaleUp(GameObject centeredObj)
	{
		if(previousCenteredObj != null)
		{
			// The previous object's tween is stopped and its scale reset, so only one character
			// looks enlarged.
			previousCenteredObj.GetComponentInChildren<TweenPosition>().enabled = false;
			
			
			previousCenteredObj.transform.localScale = Vector2.one;
			
		}
		
		
		centeredObj.transform.localScale = new Vector2(scaleUpSize, scaleUpSize);
		
		centeredObj.GetComponentInChildren<TweenPosition>().enabled = true;
		
		// The index comes from uiCenterOnChild.centeredObject, not from the centeredObj argument.
		if(PrefManager.instance.getIntValue("character" + getCenteredObjIndex()).Equals(1))
		{
			chracterName.text = CharacterData.instance.infos[getCenteredObjIndex()].characterName;
			
			selectButton.gameObject.SetActive(true);
		}
		else
		{
			chracterName.text = QUESTION;
			selectButton.gameObject.SetActive(false);
		}
		
		setChracterTypeLabel(CharacterData.instance.infos[getCenteredObjIndex()].type);
		
		previousCenteredObj = centeredObj;
	}
	
	private void setChracterTypeLabel(CharacterType type)
	{
		// A type other than these three leaves the label unchanged.
		switch (type) 
		{
			case CharacterType.NORMAL:
				chracterType.text = "NORMAL";
				chracterType.color = CharacterData.instance.normal;
				break;
			case CharacterType.UNIQUE:
				chracterType.text = "UNIQUE";
				chracterType.color = CharacterData.instance.unique;
				break;
			case CharacterType.LEGEND:
				chracterType.text = "LEGEND";
				chracterType.color = CharacterData.instance.legend;
				break;
		}
	}
	
	public int getCenteredObjIndex()
	{
		// Compares the centered object's transform instance ID with each sprite's parent transform
		// ID and returns the first match, or -1.
		int centeredId = uiCenterOnChild.centeredObject.transform.GetInstanceID();
		
		for(int i = 0; i < characterSprites.Length; i++)
		{
			if(characterSprites[i].transform.parent.GetInstanceID().Equals(centeredId))
			{
				return i;
			}
		}
		
		return -1;
	}
}
