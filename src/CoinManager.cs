/*
 * Keeps the player's coin total in memory, loading it from the "coin" preference on Start and
 * writing it back only when saveData runs. Every change rewrites all displayedLabels. The first
 * CoinManager to wake becomes the static instance.
 */
using UnityEngine;

public class CoinManager : MonoBehaviour {

	public static CoinManager instance { get; set; }
	
	private const string COIN_PREF_NAME = "coin";
	public int minRandomGetCoin = 900;
	public int maxRandomGetCoin = 1100;

	public UILabel[] displayedLabels;
	
	private int currentCoin;
	
	private void Awake()
	{
		// Only the first CoinManager to wake registers; later ones leave the existing instance in
		// place.
		if (instance == null)
		{
			instance = GetComponent<CoinManager>();
		}
	}
	
	private void Start()
	{
		loadData();
		refreshDisplayedCoinLabel();
	}
	
	private void loadData()
	{
		currentCoin = PrefManager.instance.getIntValue(COIN_PREF_NAME);
	}
	
	public void saveData()
	{
		PrefManager.instance.setIntValue(COIN_PREF_NAME, currentCoin);
	}
	
	//prevent save
	public void addCoinWithoutSave(int coinValue)
	{
		// The total changes only in memory, so it is lost unless saveData is called later.
		currentCoin += coinValue;
		refreshDisplayedCoinLabel();
	}
	
	public void addRandomCoin()
	{
		// With int arguments Random.Range excludes the maximum, so 900 and 1100 give a gain of 900
		// to 1099.
		currentCoin += Random.Range(minRandomGetCoin, maxRandomGetCoin);
		refreshDisplayedCoinLabel();
		saveData();
	}

	public void refreshDisplayedCoinLabel()
	{
		for(int i = 0; i < displayedLabels.Length; i++)
			displayedLabels[i].text = currentCoin.ToString();
	}
}
