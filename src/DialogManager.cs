/*
 * Shows this object as a modal dialog that pauses the game without opening the pause window. On
 * hide, it asks GameManager to restore the state that the pause saved.
 */
using UnityEngine;

public class DialogManager : MonoBehaviour {

    private bool isShowing = false;

    public void show()
    {
        isShowing = true;
        gameObject.SetActive(true);

        if(GameManager.instance != null)
        {
            GameManager.instance.pauseGame(true);
        }
    }

    public void hide()
    {
        // Because of the isShowing guard, a hide without a matching show leaves the game state and
        // the object untouched.
        if(isShowing)
        {
            if (GameManager.instance != null)
            {
                GameManager.instance.restoreGame();
            }

            gameObject.SetActive(false);
            isShowing = false;
        }
    }
}
