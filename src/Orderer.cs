/*
 * Sorts enemies by world height, highest first, and sets each sprite's sorting order to its rank,
 * so lower enemies draw on top.
 */
using UnityEngine;
using System.Collections.Generic;

public class Orderer : MonoBehaviour {
	
	public List<EnemyOrder> enemyOrderList = new List<EnemyOrder>();

	public void onSortTime()
	{
		sortByDistance();
		
		for(int i = 0; i < enemyOrderList.Count; i++)
		{
			// Example: heights 3, 1 and 2 sort to 3, 2, 1 and get orders 0, 1, 2.
			enemyOrderList[i].sprite.sortingOrder = i;
		}
	}
	
	public int compare(EnemyOrder x, EnemyOrder y)
	{
		if(x.enemyTrans.position.y > y.enemyTrans.position.y)
		{
			return -1;	
		}
		
		if(x.enemyTrans.position.y < y.enemyTrans.position.y)
		{
			 return 1;
		}
		
		// Equal heights compare as 0, and List.Sort is unstable, so tied enemies may swap order
		// between sorts.
		return 0;
	}
	
	public void sortByDistance()
	{
		enemyOrderList.Sort(compare);
	}

	public struct EnemyOrder
	{
		public int enemyID;
		public Transform enemyTrans;
		public SpriteRenderer sprite;
	};
}
