/*
 * Plays a two-phase scale pulse on targetTrans. playAnim sets SQUASH and the side. Update then
 * eases the scale toward the squash shape, then toward stretch, and finally snaps it to one and
 * sets NONE. Each phase ends when the scale comes within 0.03 of its target.
 */
using UnityEngine;

public class SquashAndStretch : MonoBehaviour {

    public const int UP_DOWN_SIDE = 1;

    public const int RIGHT_LEFT_SIDE = 2;

    private const float NEAR = 0.03f;

    public Transform targetTrans;

    public AnimState animState;

    private int whichSide;

    public float animSpeed = 28;

    public Vector2 squash = new Vector2(0.6f, 1.6f);

    public Vector2 stretch = new Vector2(1f, 1f);

    private void Update()
    {
        switch(animState)
        {
            case AnimState.SQUASH:
                playSquashAnim();
                break;
            case AnimState.STRETCH:
                playStretchAnim();
                break;
            case AnimState.NONE:
                break;
        }
    }

    private void playSquashAnim()
    {
        // A whichSide other than 1 or 2 matches no case, so the scale is left alone and the state
        // stays SQUASH.
        switch(whichSide)
        {
            case UP_DOWN_SIDE:
                // Up/down swaps the squash components, giving a wide, flat (1.6, 0.6) shape
                // instead of the narrow, tall (0.6, 1.6) shape used for right/left.
                Vector2 one = new Vector2(squash.y, squash.x);

                // The Lerp factor is Time.deltaTime * animSpeed. At 60 fps that is about 0.47, so
                // each frame covers roughly half the remaining gap; below about 28 fps the factor
                // exceeds 1, Lerp clamps it, and the target is reached in one frame. Assigning a
                // Vector2 to localScale sets z to 0.
                targetTrans.localScale = Vector2.Lerp(targetTrans.localScale, one, Time.deltaTime * animSpeed);
                if(Vector2.Distance(targetTrans.localScale, one) < NEAR)
                {
                    animState = AnimState.STRETCH;
                }
                break;
            case RIGHT_LEFT_SIDE:
                targetTrans.localScale = Vector2.Lerp(targetTrans.localScale, squash, Time.deltaTime * animSpeed);
                if(Vector2.Distance(targetTrans.localScale, squash) < NEAR)
                {
                    animState = AnimState.STRETCH;
                }
                break;
        }
    }

    private void playStretchAnim()
    {
        targetTrans.localScale = Vector2.Lerp(targetTrans.localScale, stretch, Time.deltaTime * animSpeed);

        if(Vector2.Distance(targetTrans.localScale, stretch) < NEAR)
        {
            animState = AnimState.NONE;
            targetTrans.localScale = Vector2.one;
        }
    }

    public void playAnim(int whichSide)
    {
        animState = AnimState.SQUASH;
        this.whichSide = whichSide;
    }
}
