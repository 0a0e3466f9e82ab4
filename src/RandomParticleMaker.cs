/*
 * Spawns a random number of pooled particles at random points inside a rectangle, one at a time
 * with tiny random pauses. It uses the EZObjectPool found by poolTagName. In UI mode particles are
 * parented under uiRootTransform, placed in its local space and given the configured rotation.
 * Otherwise they are placed in world space with no rotation.
 */
using UnityEngine;
using System.Collections;
using EZObjectPools;


public class RandomParticleMaker : MonoBehaviour {
	
	public string poolTagName;
	
	public float minX;
	public float maxX;
	
	public float minY;
	public float maxY;
	
	public float z;
	
	public Vector3 rotation;
	
	public int minParticleNum;
	public int maxParticleNum;
	
	public bool isUI;
	public Transform uiRootTransform;
	
	private EZObjectPool particlePool;
	
	private void Awake()
	{
		// This runs in Awake, so an object tagged poolTagName with an EZObjectPool must already
		// exist in the scene.
		particlePool = GameObject.FindGameObjectWithTag(poolTagName).GetComponent<EZObjectPool>();
	}
	 
	public void draw()
	{
		StartCoroutine("drawParicleByDivision");
	}
	
	private IEnumerator drawParicleByDivision() 
	{
		// The int overload excludes the maximum, so minimum 3 and maximum 6 give 3, 4 or 5
		// particles.
		int randomNumberOfParticle = Random.Range(minParticleNum, maxParticleNum);
		
    	for (int i = 0; i < randomNumberOfParticle; i++) 
		{
        	drawParticle();
			yield return new WaitForSeconds(Random.Range(0,0.005f));
    	}
	}
	
	private void drawParticle()
	{
		float randomX = Random.Range(minX, maxX);
		float randomY = Random.Range(minY, maxY);
		
		
		GameObject particle;
		if(isUI)//in InvertPerspective visible area
		{
			Quaternion rotationQuater = Quaternion.identity;
			rotationQuater.eulerAngles = rotation;
			
			// If the pool has no free object, nothing is spawned. Otherwise the particle is
			// reparented and its position is set relative to uiRootTransform.
			if (particlePool.TryGetNextObject(Vector3.zero, rotationQuater, out particle)) {
				particle.transform.parent = uiRootTransform;
				particle.transform.localPosition = new Vector3(randomX, randomY, z);
			}
		}
		else//in perspective visible area
		{
			particlePool.TryGetNextObject(new Vector3(randomX, randomY, z), Quaternion.identity, out particle);
		}
		 
	}
}
