using System;
using UnityEngine;

/// <summary>
/// The number pad of the trade and search windows. The typed number is kept within 0..max and
/// reported through DelegateInputChanged after each key; closing sends the close message to the
/// window that opened the pad.
/// </summary>
public class DHSocialTradeKeyboardCtr : MonoBehaviour
{
    public Action<long> DelegateInputChanged;

    private long mValue;
    private long mMax;
    private GameObject mTarget;
    private string mCloseFunc;

    public void Opened(int value, int max, GameObject target, string closeFunc)
    {
        OnOpened(value, max, target, closeFunc);
    }

    public void OnOpened(long value, long max, GameObject target, string closeFunc)
    {
        mValue = value;
        mMax = max;
        mTarget = target;
        mCloseFunc = closeFunc;
        gameObject.SetActive(true);
    }

    // A digit key: its object is named by the digit.
    void OnKey(GameObject key)
    {
        int digit;
        if (!int.TryParse(key.name, out digit))
        {
            return;
        }
        long next = mValue * 10 + digit;
        mValue = (next > mMax) ? mMax : next;
        Changed();
    }

    void OnDelete()
    {
        mValue /= 10;
        Changed();
    }

    void OnClose()
    {
        gameObject.SetActive(false);
        if (mTarget != null && !string.IsNullOrEmpty(mCloseFunc))
        {
            mTarget.SendMessage(mCloseFunc, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void Changed()
    {
        if (DelegateInputChanged != null)
        {
            DelegateInputChanged(mValue);
        }
    }
}
