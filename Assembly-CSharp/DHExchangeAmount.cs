/*
 * Shows or hides a badge object each time "ExchangeAmountUpdate" is broadcast, and passes the same
 * on/off state to a battle hall button through DHBattleHallUI.SetButtonAmount.
 */
using UnityEngine;

public class DHExchangeAmount : MonoBehaviour 
{
    public GameObject m_amountGo;

    void OnEnable()
    {
        Messenger.AddListener("ExchangeAmountUpdate", SetAmount);
        Messenger.MarkAsPermanent("ExchangeAmountUpdate");
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("ExchangeAmountUpdate", SetAmount);
    }

    private void SetAmount()
    {
        if ((this == null) || (gameObject == null))
            return;
        // The badge is on only while an exchange controller exists and its count is above zero; a
        // missing controller counts as zero.
        if (DHExchangeCtrl.Self != null&&DHExchangeCtrl.Self.totalNewAmount>0)
        {
            m_amountGo.SetActive(true);
            DHBattleHallUI.SetButtonAmount(18, 1);
        } 
        else
        {
            m_amountGo.SetActive(false);
            DHBattleHallUI.SetButtonAmount(18, 0);
        }
    }
}
