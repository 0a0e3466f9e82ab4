using UnityEngine;

public class SceneAnimationManager : MonoBehaviour {

	public UITweener[] tabFadeIn;
	public UITweener[] sceneFadeOut;

	public void fadeInTab() {
		play(tabFadeIn);
	}

	public void fadeOutScene() {
		play(sceneFadeOut);
	}

	/// <summary>
	/// Each tween restarts from its beginning.
	/// </summary>
	void play(UITweener[] tweens) {
		// A null array or a null element throws; an empty array plays nothing.
		for (int i = 0; i < tweens.Length; i++) {
			tweens[i].ResetToBeginning();
			tweens[i].PlayForward();
		}
	}
}
