/*
 * Counts clicks on a hidden object and, after hiddenCount clicks, calls the virtual
 * onGetHiddenItem for subclasses to handle. With callOnce set, the reward fires a single time and
 * is recorded under the isHiddenGet preference. From the next Awake on, that preference makes
 * every click do nothing.
 */
using UnityEngine;

public class HiddenItemManager : MonoBehaviour {

    public int hiddenCount = 10;
    
    public bool callOnce = true;

    private bool isHiddenGet = false;

    private bool isCalled = false;

    private void Awake()
    {
        isHiddenGet = PrefManager.instance.getIntValue("isHiddenGet").Equals(1) ? true : false;        
    }

    public void clickHiddenObject()
    {
        if (!isHiddenGet)
        {
            // Example: starting from 10, the tenth click reaches 0. Without callOnce, every later
            // click fires again, because the counter keeps falling below zero.
            hiddenCount--;

            if (hiddenCount <= 0)
            {
                if (callOnce)
                {
                    if (!isCalled)
                    {
                        writeGetHistoryToPref();
                        onGetHiddenItem();
                    }

                    isCalled = true;
                }
                else
                {
                    onGetHiddenItem();
                }
            }
        }
    }

    private void writeGetHistoryToPref()
    {
        PrefManager.instance.setIntValue("isHiddenGet", 1);
    }

    protected virtual void onGetHiddenItem()
    {

    }
}
