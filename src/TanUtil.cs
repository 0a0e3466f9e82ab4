using UnityEngine;

public class TanUtil {

	/// <summary>
	/// Picks an index at random with a chance in proportion to its weight. Example: weights 1, 2 and 1
	/// give index 1 half of the time.
	/// </summary>
	public static int indexOfGacha(float[] probs) {
		float total = 0;
		for (int i = 0; i < probs.Length; i++) {
			total += probs[i];
		}

		float pick = Random.Range(0f, total);
		for (int i = 0; i < probs.Length; i++) {
			if (pick < probs[i]) {
				return i;
			}
			pick -= probs[i];
		}
		return probs.Length - 1;
	}

	/// <summary>
	/// Channels are given from 0 to 255.
	/// </summary>
	public static Color getColorBaseFloat(float r, float g, float b, float a) {
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}

	/// <summary>
	/// The main camera's visible world rectangle, inset by margin on every side.
	/// </summary>
	public static Rect getWorldBoundary(float margin) {
		Camera mainCamera = Camera.main;
		Vector3 bottomLeft = mainCamera.ScreenToWorldPoint(Vector3.zero);
		Vector3 topRight = mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0f));
		return Rect.MinMaxRect(bottomLeft.x + margin, bottomLeft.y + margin, topRight.x - margin, topRight.y - margin);
	}

	/// <summary>
	/// Turns the transform's up toward the target point.
	/// </summary>
	public static void headTo2D(Transform trans, Vector2 target) {
		trans.up = target - (Vector2)trans.position;
	}

	public static void setActive(GameObject[] objs, bool isActive) {
		for (int i = 0; i < objs.Length; i++) {
			objs[i].SetActive(isActive);
		}
	}
}
