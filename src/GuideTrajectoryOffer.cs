/*
 * Fades the guide sprites by 0.05 alpha each turn change; starting from 1, they reach about 0
 * after 20 turns.
 */
using UnityEngine;

public class GuideTrajectoryOffer : MonoBehaviour
{
	public SpriteRenderer[] sprites;

	public void onTurnChange() {
		// Only the first sprite's alpha decides whether fading stops.
		if (sprites [0].color.a <= 0) {
			return;
		}

		for (int i = 0; i < sprites.Length; i++) {
			Color tempColor = sprites [i].color;
			tempColor.a -= 0.05f;
			sprites [i].color = tempColor;
		}
	}
}
