/*
 * Singleton that moves a UISlider life bar up or down by LevelManager's step amounts. It fires
 * onLifeIsZero when a decrease leaves the bar on the zero value.
 */
using UnityEngine;

public class LifeManager : MonoBehaviour {

    public UISlider lifeBar;

    public EventDelegate onLifeIsZero;

    public float zero;

    public static LifeManager instance
    {
        get;
        set;
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = GetComponent<LifeManager>();
        }
    }

    public void increaseLife()
    {
        lifeBar.value += LevelManager.lifeIncreaseAmount;
    }

    public void decreaseLife()
    {
        lifeBar.value -= LevelManager.lifeDecreaseAmount;

        // This is an exact float comparison. The event fires on every decrease that leaves the
        // value equal to zero, but not on one that lands just above it.
        if(lifeBar.value.Equals(zero))
        {
            onLifeIsZero.Execute();
        }
    }
}
