/*
 * Shows one purchasable recharge option and starts its payment. SetInfo stores the fee, crystal
 * amount and item id and fills the labels. Pressing the button makes Recharge request a bill
 * number over HTTP. httpDataResponse then parses that number from the XML reply and passes it,
 * with player details, to OP_ADBaseRechargeMgr.AsyncRecharge.
 */
using UnityEngine;

public class DHRechargeItem : MonoBehaviour
{
    public UILabel mCrystalLabel;
    public UILabel mPriceLabel;
    public GameObject mExtendItem;
    public UILabel mExtendLabel;
    public GameObject mRechargeBtn;

    private float mPrice;
    private float mCrystal;
    private string mItemId;

	// Use this for initialization
	void Start () 
    {
        DHUtils.SetUIButtonMessageCB(this.gameObject, mRechargeBtn, "Recharge");
        DHUtils.SetButtonSoundName(mRechargeBtn, "click1");
	}

    // Update is called once per frame
    void Update()
    {
	
    }

    public void SetInfo(Cmd.SystemRechargeInfo.Recharge recharge)
    {
        mPrice = recharge.fee;
        mCrystal = recharge.money;
        mItemId = recharge.itemId;

        mCrystalLabel.text = recharge.money.ToString();
        // The displayed price is the fee multiplied by the window's rate, prefixed by its
        // currency; mPrice keeps the unconverted fee for the bill request.
        mPriceLabel.text = string.Format("{0}: {1}", DHRechargeWindow.GetCurrency(), recharge.fee * DHRechargeWindow.GetRate());

        // The extra tag row shows only when extend has text.
        if (!string.IsNullOrEmpty(recharge.extend))
        {
            mExtendItem.SetActive(true);
            mExtendLabel.text = recharge.extend;
        }
        else
        {
            mExtendItem.SetActive(false);
        }
    }

    private void Recharge()
    {
        
        // The query carries the server id, user id, character id, the unconverted fee and a fixed
        // channel string.
        string url = string.Format(DHAppManager.mStaBillNoUrl + "?serverId={0}&userId={1}&cid={2}&userAmount={3}&accountChannel={4}",
            DHMain.App.getServerId(),
            DHMain.App.getUid(),
            DHMain.playerFunction.cid,
            mPrice,
            "gv_ad_google"
            );
        if (string.IsNullOrEmpty(url))
            return;
        DHMain.App.httpRequest(url, httpDataResponse);
        // Opens a waiting window while the request runs and passes DHMain.App.clearHttpRequest to
        // it as one of its callbacks.
        DHUtils.OpenHalfWaitingWindow(null, DHMain.App.clearHttpRequest, 8.0f);
    }

    private void httpDataResponse(byte[] data, Http.HttpState state)
    {
        if (state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
        {
            // Replies shorter than 16 bytes count as a failure, as do unfinished downloads; each
            // case plays an error sound and shows the bill-number failure dialog.
            if (data.Length >= 16)
            {
                string billNo = string.Empty;
                string sztXml = System.Text.Encoding.UTF8.GetString(data);

                TBXML xmlReader = new TBXML(sztXml);
                TBXML.TBXMLElement rootElement = xmlReader.GetRootXMLElement();
                if (rootElement == null)
                {
                    DHUtils.OpenCommonDialog(Localization.instance.Get("RECHARGE_TIPS_GET_BILL_NO_FAILED"));
                    return;
                }


                // The bill number is the root element's text; a missing root or empty text shows
                // the failure dialog.
                string resultStr = xmlReader.textForElement(rootElement);

                if (!string.IsNullOrEmpty(resultStr))
                {
                    billNo = resultStr;
                    
                }
                else
                {
                    DHUtils.OpenCommonDialog(Localization.instance.Get("RECHARGE_TIPS_GET_BILL_NO_FAILED"));
                    return;
                }

                string rechargeTitle = string.Format(Localization.GetValue("RECHARGE_TITLE"), mCrystal);
                string cidStr = DHMain.playerFunction.cid.ToString();
                int serverId = DHMain.App.getServerId();

                // In the Unity editor on Windows or macOS, no purchase is started and a message is
                // shown instead.
                if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
                {
                    DHUtils.CloseHalfWaitingWindow();
                    DHUtils.OpenCommonDialog("Cannot recharge in X86 systems");
                    return;
                }

                DHUtils.CloseHalfWaitingWindow();
                // billNo is passed as both the first and the last argument, and the crystal amount
                // is passed as a string.
                OP_ADBaseRechargeMgr.AsyncRecharge(billNo,
                            mItemId,
                            serverId.ToString(),
                            DHMain.App.getUid().ToString(),
                            cidStr.ToString(),
                            DHPlayer.GetLvEx().ToString(),
                            DHMain.playerFunction.GetName(),
                            "1.8.0",
                            mCrystal.ToString(),
                            billNo);
            }
            else
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1);
                DHUtils.OpenCommonDialog(Localization.instance.Get("RECHARGE_TIPS_GET_BILL_NO_FAILED"));
            }
        }
        else
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1);
            DHUtils.OpenCommonDialog(Localization.instance.Get("RECHARGE_TIPS_GET_BILL_NO_FAILED"));
        }
    }
}
