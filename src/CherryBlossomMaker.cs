/*
 * Spawns pooled objects that drift from one random point to another. Start calls make
 * numOfInitMake times, and make can also be called from outside. Each call picks one pool at
 * random and draws a start point, an end point and an x/y scale from the inspector ranges. It then
 * takes an object from that pool at the start point and drives the object's TweenPosition from
 * start to end, so every pooled object must carry a TweenPosition.
 */
using EZObjectPools;
using UnityEngine;

public class CherryBlossomMaker : MonoBehaviour
{
    public EZObjectPool[] CherryBlossomPool;

    public float minFromXPosition;
    public float maxFromXPosition;

    public float minFromYPosition;
    public float maxFromYPosition;

    public float minToXPosition;
    public float maxToXPosition;

    public float minToYPosition;
    public float maxToYPosition;

    public float minScaleX;
    public float maxScaleX;

    public float minScaleY;
    public float maxScaleY;

    public float duration;

    public int numOfInitMake;
    
    // Use this for initialization
	void Start ()
	{
		for (int i = 0; i < numOfInitMake; i++)
		{
		    make();
		}
	}

    public void make()
    {
        // The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
        // Length - 1, and the array needs at least one pool.
        int randomIndex = Random.Range(0, CherryBlossomPool.Length);

        // The float overload includes both bounds, and each axis is drawn on its own, so start and
        // end points fall anywhere in a rectangle.
        float fromRandomX = Random.Range(minFromXPosition, maxFromXPosition);
        float fromRandomY = Random.Range(minFromYPosition, maxFromYPosition);

        float toRandomX = Random.Range(minToXPosition, maxToXPosition);
        float toRandomY = Random.Range(minToYPosition, maxToYPosition);

        float randomScaleX = Random.Range(minScaleX, maxScaleX);
        float randomScaleY = Random.Range(minScaleY, maxScaleY);

        Vector2 spawnPosition = new Vector2(fromRandomX, fromRandomY);

        GameObject obj;
        CherryBlossomPool[randomIndex].TryGetNextObject(spawnPosition, Quaternion.identity, out obj);

        // Only x and y vary; z is fixed at 1.
        obj.transform.localScale = new Vector3(randomScaleX, randomScaleY, 1);

        TweenPosition tween = obj.GetComponent<TweenPosition>();
        // from repeats the spawn coordinates, so the tween starts where the object was placed.
        tween.from = new Vector3(fromRandomX, fromRandomY, 0);
        tween.to = new Vector3(toRandomX, toRandomY, 0);
        // Pooled objects are reused, so ResetToBeginning rewinds any earlier run before
        // PlayForward starts the new one.
        tween.ResetToBeginning();
        tween.PlayForward();
        tween.duration = duration;
    }
}
