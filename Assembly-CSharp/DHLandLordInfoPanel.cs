/*
 * Shows a summary of a rare land from a TerritoryMsg: name, level, guild, and the costs to view
 * and to rob, each coloured by whether the player can afford it. It also shows the rule text.
 * Start finds the DHLandLordWindow on the grandparent object. ButtonCheckOut later builds a
 * TerritoryViewReq from that window's CurrentLandMsg, opens a waiting window, hides this panel and
 * sends the request. ShowRuleContent expands the rules by hiding their button, and OnDisable
 * collapses them again, so each time the panel opens the rules start hidden.
 */
using UnityEngine;

public class DHLandLordInfoPanel : MonoBehaviour
{
    public UILabel mLandTitle;
    public UILabel mLandName;
    public UILabel mLevel;
    public UILabel mUnionName;
    public UILabel mCheckOutMoney;
    public UILabel mTakenMoney;
    
    public GameObject ruleButton;
    public GameObject ruleContent;
    public UISprite ruleContentBg;
    public UILabel ContentLabel;

    public int RareLandIndex { get; set; }
    /// <summary>
    /// Read only by ShowWindowInfo. The checkout request uses the parent window's CurrentLandMsg
    /// instead, so the land shown here and the land requested come from different sources.
    /// </summary>
    private Cmd.TerritoryMsg RareLandLord;
    /// <summary>
    /// Set in Start from the grandparent GameObject; ButtonCheckOut reads it on every press.
    /// </summary>
    private DHLandLordWindow parentLordWindowCS;

    // Use this for initialization
    void Start()
    {
        parentLordWindowCS = transform.parent.parent.gameObject.GetComponent<DHLandLordWindow>();
    }
    
    // Update is called once per frame
    void Update()
    {

    }
    
    /// <summary>
    /// Null lordinfo returns at once and leaves the labels as they were. The rule text comes from
    /// the static DHLandLordWindow.mLordRuleContent, not from the message.
    /// </summary>
    public void ShowWindowInfo(Cmd.TerritoryMsg lordinfo)
    {
        if (lordinfo != null)
        {
            RareLandLord = lordinfo;
        }
        else
        {
            return;
        }
        
        ContentLabel.text = DHLandLordWindow.mLordRuleContent;
        SetLandName(RareLandLord.name);
        SetLevel(RareLandLord.roomLevel);
        SetUnionName(RareLandLord.guildName);
        SetCheckOutMoney(lordinfo.viewPay,lordinfo.viewPayType);
        SetTakeMoney(lordinfo.robPay,lordinfo.robPayType);
    }

    /// <summary>
    /// Collapses the rule area when the panel is hidden, so it reopens with the rule button
    /// visible. Nothing changes unless all three references are assigned.
    /// </summary>
    void OnDisable()
    {
        if (ruleButton != null && ruleContent != null && ruleContentBg != null)
        {
            ruleButton.SetActive(true);
            ruleContent.SetActive(false);
            ruleContentBg.gameObject.SetActive(false);
        }
    }
    
    
    /// <summary>
    /// One name fills both the name label and the title, each through its own localized format.
    /// </summary>
    private void SetLandName(string name)
    {
        if (mLandName != null)
        {
            mLandName.text = string.Format(Localization.GetValue("LORD_LAND_LAND_NAME"),name);
        }
        if (mLandTitle != null)
        {
            mLandTitle.text = string.Format(Localization.GetValue("LORD_LAND_TITLE"),name);
        }
    }

    private void SetLevel(int level)
    {
        if (mLevel != null)
        {
            mLevel.text = string.Format(Localization.GetValue("LORD_LAND_LEVEL"),level);
        }
    }
    
    private void SetUnionName(string unionname)
    {
        if (mUnionName != null)
        {
            mUnionName.text = string.Format(Localization.GetValue("LORD_LAND_UNION_NAME"),unionname);
        }
    }
    
    /// <summary>
    /// Type 1 checks crystal plus bound crystal and passes MONEY; any other type checks gold and
    /// passes GOLD. The colour is [ff0000] when the player has less than the cost, [FCE7BA]
    /// otherwise. For example, type 2 with cost 100 and gold 100 gives 100 &lt; 100, which is
    /// false, so the normal colour is used.
    /// </summary>
    private void SetCheckOutMoney(int cost,int type)
    {
        if (mCheckOutMoney != null)
        {
            if (type == 1)//Crystal
            {
                if (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount() < cost)
                {
                    mCheckOutMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[ff0000]",cost,"MONEY");
                }
                else
                {
                    mCheckOutMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]",cost,"MONEY");
                }
            }
            else
            {
                if (DHPlayer.GetGoldAmount() < cost)
                {
                    mCheckOutMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[ff0000]",cost,"GOLD");
                }
                else
                {
                    mCheckOutMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]",cost,"GOLD");
                }
            }
        }
    }
    
    /// <summary>
    /// Applies the same affordability rule as SetCheckOutMoney to the rob cost and writes it to
    /// mTakenMoney using the same localized format key.
    /// </summary>
    private void SetTakeMoney(int cost,int type)
    {
        if (mTakenMoney != null)
        {
            if (type == 1)
            {
                if (DHPlayer.GetCrystalAmount() + DHPlayer.GetBoundCrystalAmount() < cost)
                {
                    mTakenMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[ff0000]", cost, "MONEY");
                }
                else
                {
                    mTakenMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]", cost, "MONEY");
                }
            }
            else
            {
                if (DHPlayer.GetGoldAmount() < cost)
                {
                    mTakenMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[ff0000]", cost, "GOLD");
                }
                else
                {
                    mTakenMoney.text = string.Format(Localization.GetValue("LORD_LAND_CHECKOUT_MONEY"), "[FCE7BA]", cost, "GOLD");
                }
            }
        }
    }
    
    /// <summary>
    /// Does the reverse of OnDisable: it hides the rule button and shows the rule text and its
    /// background, only when all three references exist.
    /// </summary>
    private void ShowRuleContent()
    {
        if (ruleButton != null && ruleContent != null && ruleContentBg != null)
        {
            ruleButton.SetActive(false);
            ruleContent.SetActive(true);
            ruleContentBg.gameObject.SetActive(true);
        }
    }
    
    /// <summary>
    /// When OpenGoldNotEnoughTip returns true for the parent's current view cost, nothing is sent.
    /// </summary>
    private void ButtonCheckOut()
    {
        if (parentLordWindowCS.CurrentLandMsg != null && DHBagUtils.OpenGoldNotEnoughTip(parentLordWindowCS.CurrentLandMsg.viewPay, parentLordWindowCS.CurrentLandMsg.viewPayType))
        {
            return;
        }

        if (parentLordWindowCS.CurrentLandMsg != null)
        {
            // The request names the land by lord id, room level and territory id. The waiting
            // window opens and this panel hides before the send, so this button can't be pressed
            // again while the request is pending.
            Cmd.TerritoryViewReq msg = new Cmd.TerritoryViewReq();

            msg.lordCid = parentLordWindowCS.CurrentLandMsg.lordCid;
            msg.roomLevel = parentLordWindowCS.CurrentLandMsg.roomLevel;
            msg.tId = parentLordWindowCS.CurrentLandMsg.tId;
            DHUtils.OpenHalfWaitingWindow(string.Empty);
            gameObject.SetActive(false);
            
            DHMain.App.SendNetworkMsg<Cmd.TerritoryViewReq>(MsgNode.E_CMD.TerritoryViewMsg, msg);
        }
    }
    
    private void Close()
    {
        gameObject.SetActive(false);
    }
}
