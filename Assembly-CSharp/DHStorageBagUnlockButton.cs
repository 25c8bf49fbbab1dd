/*
 * Unlock button for one row of the bag or storage. A click opens a query window whose title and
 * text show the localized unlock price for m_targetType and m_RowNum. Confirming calls UnLockPage
 * by name. Unless the not-enough-currency tip opens, it sends the unlock request, closes the
 * window and shows a waiting window.
 */
using UnityEngine;

public class DHStorageBagUnlockButton : MonoBehaviour {
    public DHBagUtils.TargetType m_targetType;
    public GameObject m_bagPagePanel;
    /// <summary>
    /// price and priceType are set when the query window opens and read in UnLockPage, so a confirm
    /// must follow an open.
    /// </summary>
    private int price;
    private int priceType;
    public int m_RowNum;


	// Use this for initialization
	void Start () {
	    DHUtils.SetButtonSoundName(gameObject, "unlock");
	}
	
	void OnClick () {
        OpenUnlockStorageBagPageQueryWindow();

    }

    //出现解锁行提示询问框
    void OpenUnlockStorageBagPageQueryWindow()
    {
        string str = string.Empty;
        string title = Localization.instance.Get("UNLOCK");
        switch (m_targetType)
        {
            case DHBagUtils.TargetType.E_TYPE_BAG:
                title += Localization.instance.Get("BAG");
                priceType = DHBagUtils.GetExpandPriceType((int)m_targetType, m_RowNum);
                price = DHBagUtils.GetExpandPrice((int)m_targetType, m_RowNum);
                // A price type of 0 puts GOLD into the tip's format; any other value puts MONEY.
                if (priceType == 0)
                {
                    str = string.Format(Localization.instance.Get("UNLOCK_BAG_TIP"), "GOLD", price);
                }
                else
                {
                    str = string.Format(Localization.instance.Get("UNLOCK_BAG_TIP"), "MONEY", price);
                }				
                break;
            case DHBagUtils.TargetType.E_TYPE_STORAGE:
                title += Localization.instance.Get("STORAGE");
                priceType = DHBagUtils.GetExpandPriceType((int)m_targetType, m_RowNum);
                price = DHBagUtils.GetExpandPrice((int)m_targetType, m_RowNum);
                if (priceType == 0)
                {
                    str = string.Format(Localization.instance.Get("UNLOCK_STORAGE_TIP"), "GOLD", price);
                }
                else
                {
                    str = string.Format(Localization.instance.Get("UNLOCK_STORAGE_TIP"), "MONEY", price);
                }	
                break;
            // Other target types leave the text empty and the title as the bare unlock word, and
            // price and priceType keep their earlier values.
            default:
                break;
        }
        DHUtils.OpenQueryWindow(this.gameObject, "UnLockPage", title, str, false, true);

    }

    void UnLockPage()
    {
        if(!DHBagUtils.OpenGoldNotEnoughTip(price, priceType))
        {
            DHBagNetworkUtils.UnlockStorageBag((int)m_targetType, m_RowNum);
            DHUtils.CloseQueryWindow();
            DHUtils.OpenHalfWaitingWindow(null);
        }
    }
}
