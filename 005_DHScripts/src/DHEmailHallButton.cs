using UnityEngine;

/// <summary>
/// The mail button of the hall with its bubble of unread mails.
/// </summary>
public class DHEmailHallButton : MonoBehaviour
{
    public static DHEmailHallButton Self;
    public static int mStaUnreadAmount;

    public GameObject bubShow;

    void Awake()
    {
        Self = this;
    }

    void Start()
    {
        ShowUnreadEmailCount(mStaUnreadAmount);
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
