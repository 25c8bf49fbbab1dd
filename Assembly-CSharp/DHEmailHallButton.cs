using UnityEngine;

/// <summary>
/// The mail button of the hall with its bubble of unread mails; the bubble follows the count that
/// the server's unread notice leaves in mStaUnreadAmount.
/// </summary>
public class DHEmailHallButton : MonoBehaviour
{
    public static DHEmailHallButton Self;
    public static int mStaUnreadAmount;

    public GameObject bubShow;

    // the count last taken from mStaUnreadAmount; the list may lower the bubble below it meanwhile
    private int mShown = -1;

    void Awake()
    {
        Self = this;
    }

    void Start()
    {
        mShown = mStaUnreadAmount;
        ShowUnreadEmailCount(mStaUnreadAmount);
    }

    void Update()
    {
        if (mShown != mStaUnreadAmount)
        {
            mShown = mStaUnreadAmount;
            ShowUnreadEmailCount(mStaUnreadAmount);
        }
    }

    void OnDestroy()
    {
        if (Self == this)
        {
            Self = null;
        }
    }

    public void ShowUnreadEmailCount(int count)
    {
        NGUITools.SetActive(bubShow, count > 0);
        UILabel label = bubShow.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            label.text = count.ToString();
        }
    }
}
