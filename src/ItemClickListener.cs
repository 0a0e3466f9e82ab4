/*
 * Routes each targetItem's UIButton click to onItemClick with that item as the argument, and maps
 * items back to their array index by GameObject name. Subclasses override onItemClick.
 */
using UnityEngine;

public class ItemClickListener : MonoBehaviour {
	
	public GameObject[] targetItem;
	
	protected virtual void Awake()
	{
		for(int i = 0; i < targetItem.Length; i++)
		{
			EventDelegate eventDelegate = new EventDelegate(this, "onItemClick");
			// Each delegate carries its own item in parameters[0]; EventDelegate.Set replaces the
			// button's existing onClick handlers rather than adding to them.
			eventDelegate.parameters[0].value = targetItem[i];
			
			EventDelegate.Set(targetItem[i].GetComponent<UIButton>().onClick, eventDelegate);
		}
	}
	
	public int indexOf(GameObject item)
	{
		// Matching is by name, so items that share a name all resolve to the first one's index; -1
		// means no match.
		for(int i = 0; i < targetItem.Length; i++)
		{
			if(targetItem[i].name.Equals(item.name))
			{
				return i;
			}
		}
		
		return -1;
	}
	
	public int indexOf(string itemName)
	{
		for(int i = 0; i < targetItem.Length; i++)
		{
			if(targetItem[i].name.Equals(itemName))
			{
				return i;
			}
		}
		
		return -1;
	}
	
	public virtual void onItemClick(GameObject item)
	{
	}
}
