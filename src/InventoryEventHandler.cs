/*
 * Handles button events for the inventory screen: a timed loading overlay, springing the legend
 * panel, opening the gacha, and returning to the lobby.
 */
using UnityEngine;

public class InventoryEventHandler : MonoBehaviour
{
	public GameObject loading;
	public UIScrollView scrollView;
	public GameObject gacha;
	public int gachaPrice;

	public GameObject legend;

	private void Awake() {
		SpringPanel.Begin(legend, new Vector3 (0f, 2f, 0f), 5f);
	}

	public void showLoading() {
		loading.SetActive (true);
		// The overlay hides itself 2 seconds later, whatever finishes loading.
		Invoke ("doneLoading", 2);
	}

	private void doneLoading() {
		loading.SetActive (false);
	}

	public void goSpecialSword() {
		SpringPanel.Begin(legend, new Vector3 (0f, 10050, 0f), 5f);
	}

	public void showGacha () {
		long currentMoney = PrefManager.instance.getLongValue("coin");
		// Opens the gacha only when stored coins are at least gachaPrice; no coins are deducted
		// here.
		if (currentMoney < gachaPrice) {
			return;
		}
		gacha.SetActive (true);
	}

	public void backToHome() {
		Application.LoadLevel ("lobby");
	}
}
