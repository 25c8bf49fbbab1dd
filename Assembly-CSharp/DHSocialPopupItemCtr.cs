/*
 * Fills a two-button popup for social and battle notices and shows a seconds countdown after its
 * text. Each public set method writes the content label and calls setButtonMsg to wire or hide the
 * confirm and cancel buttons. It then writes localized button captions and starts
 * StartTimeCounter, which appends a live "(NS)" suffix to the text captured at its start. The
 * buttons dispatch by name: the UIButtonMessage on each button sends the given method name to
 * goMethod when clicked. So content must be set before the countdown starts, and a caption can
 * only be written after setButtonMsg has looked up its label.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHSocialPopupItemCtr : MonoBehaviour {
	public GameObject buttonConfim;
	public GameObject buttonCancle;
	public UILabel labelOfContent;
	
	/// <summary>
	/// Cached by setButtonMsg from each button's child UILabel; each stays null until a call has
	/// shown the matching button.
	/// </summary>
	private UILabel labelOfConfim;
	private UILabel labelOfCancle;
	public Color highlightColor = Color.white;
		
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			
	}

	/// <summary>
	/// A null method name hides that button and skips caching its label. Any other value, even an
	/// empty string, shows the button and adds a UIButtonMessage that sends that name to goMethod
	/// on click.
	/// </summary>
	private void setButtonMsg( GameObject goMethod, string strConfimMethod, string strCancleMethod) {
        if (strConfimMethod == null)
        {
			buttonConfim.SetActive( false );
        }
        else
        {
			buttonConfim.SetActive( true );
			UIButtonMessage confimMsg = buttonConfim.AddComponent<UIButtonMessage>();
			confimMsg.target = goMethod;
			confimMsg.functionName = strConfimMethod;
			labelOfConfim = buttonConfim.GetComponentInChildren<UILabel>();
        }
        if (strCancleMethod == null)
        {
			buttonCancle.SetActive( false );
        }
        else
        {
			buttonCancle.SetActive( true );
			UIButtonMessage cancleMsg = buttonCancle.AddComponent<UIButtonMessage>();
			cancleMsg.target = goMethod;
			cancleMsg.functionName = strCancleMethod;
			labelOfCancle = buttonCancle.GetComponentInChildren<UILabel>();
        }
	}
	
	public void setNoticeUnionApplierRequest ( string pName, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		// The name is wrapped in an NGUI color tag built from highlightColor and closed with [-],
		// so only the name is tinted inside the localized sentence.
		string dynamicName = "[" + NGUITools.EncodeColor(highlightColor) + "]" + pName + "[-]";
		labelOfContent.text = string.Format(Localization.instance.Get("Social_Union_Add_Request"), dynamicName);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		// Both captions are written after setButtonMsg, so this setter and the others that write
		// both captions expect non-null confirm and cancel handler names.
		labelOfConfim.text = Localization.GetValue("Common_Btn_Label_Confim_Union");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle2");
		// Fixed 10-second countdown; setCommonUnionNotice uses 5, and most other setters take the
		// duration from the caller.
		StartCoroutine(StartTimeCounter(10, gameObject));
	}
	
	public void setCommonUnionNotice( string content, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		labelOfContent.text = content;
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle");
		StartCoroutine(StartTimeCounter(5, gameObject));
	}
	
	public void setAddFriendRequest ( string pName, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		string dynamicName = "[" + NGUITools.EncodeColor(highlightColor) + "]" + pName + "[-]";
		labelOfContent.text = string.Format(Localization.instance.Get("Social_Add_Friend_Request"), dynamicName);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Btn_Label_Confim_AddFriend");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle2");
		StartCoroutine(StartTimeCounter(10, gameObject));
	}
	
	public void setAddTradeRequest ( int pTime, string pName, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		string dynamicName =  "[" + NGUITools.EncodeColor(highlightColor) + "]" + pName + "[-]";
		labelOfContent.text = string.Format(Localization.instance.Get("Social_Trade_Add_Request"), dynamicName);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Btn_Label_Confim_Trade");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle2");
		StartCoroutine(StartTimeCounter(pTime, gameObject));
	}
	
	/// <summary>
	/// pBattleName fills the second placeholder, after the highlighted inviter name.
	/// </summary>
	public void setBattleInviteRequest ( string pName, string pBattleName, int pTimeValid, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		string dynamicName =  "[" + NGUITools.EncodeColor(highlightColor) + "]" + pName + "[-]";
		labelOfContent.text = string.Format(Localization.instance.Get("Battle_Invite_Be_Join_Info_Tips"),  dynamicName, pBattleName);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Btn_Label_Confim");
		labelOfCancle.text = Localization.GetValue("Common_Btn_Label_Refuse");
		StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
	}
	
	public void setBattleAICoolRequest ( int pMoney, int pTimeValid, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		// pMoney fills the only placeholder of the localized text; this popup has no highlighted
		// name.
		labelOfContent.text = string.Format(Localization.instance.Get("AI_ONHOOK_VALID_COOL"),  pMoney);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle");
		StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
	}
	
	public void setBattleKickFriendRequest ( string pName, int pTimeValid, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		
		// Unlike the other requests that show a name, this one inserts the name without the
		// highlight color tag.
		labelOfContent.text = string.Format(Localization.instance.Get("Battle_Friend_Inter_Kick_Notice"), pName);
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("Common_Btn_Label_Confim");
		labelOfCancle.text = Localization.GetValue("Common_Btn_Label_Refuse");
		StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
	}
	
	public void setPKNotify( Cmd.NotifyPkResult pInfo, int pTimeValid, GameObject goMethod, string strConfimMethod, string strCancleMethod) {
		// A result of -1 picks the _01 text and any other result the _02 text. A billing line then
		// follows on a new line: the safe text for a change of 0 or less, otherwise the down text
		// with the amount, e.g. billingChange 15 is formatted into it.
		if(pInfo.result == -1){
			labelOfContent.text =  string.Format(Localization.instance.Get("JJC_NOTIFY_SOMEONE_PK_01"), pInfo.characterShow.name);
		}
		else{
			labelOfContent.text =  string.Format(Localization.instance.Get("JJC_NOTIFY_SOMEONE_PK_02"), pInfo.characterShow.name);
		}
		
        if (pInfo.billingChange <= 0)
        {
			labelOfContent.text += "\n" + Localization.GetValue("JJC_LOG_BILLING_SAFE2");
        }
        else
        {
			labelOfContent.text += "\n" +  string.Format(Localization.instance.Get("JJC_LOG_BILLING_DOWN2"), pInfo.billingChange);
        }
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("JJC_NOTIFY_LABEL_REBEAT");
		labelOfCancle.text = Localization.GetValue("Common_Btn_Label_Refuse");
		StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
	}


    public void setCountdownNotify(int pTimeValid, GameObject goMethod, string content, string ConfirmHandler, string CancelHandler)
    {
        // content is a localization key here, not display text; with no format arguments, Format
        // returns the localized string with only doubled braces resolved.
        labelOfContent.text = string.Format(Localization.instance.Get(content));
        setButtonMsg(goMethod, ConfirmHandler, CancelHandler);
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));

        // With no confirm handler, the content label is widened to 421, as in the single-button
        // setters below. Captions are then written only for buttons whose handler is non-null,
        // since a hidden button's label is never cached.
        if (string.IsNullOrEmpty(ConfirmHandler)) 
        {
            labelOfContent.lineWidth = 421;
        }
        if (ConfirmHandler != null) labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim2");
        if (CancelHandler != null) labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle2");
    }
	
	public void setEnterBattleNotEnoughAcPoint( int pTimeValid, GameObject goMethod, string strConfimMethod, string strCancleMethod ) {
		labelOfContent.text = Localization.GetValue("ACTION_POINT_AC_POINT_IS_NOT_ENOUGH");
		setButtonMsg( goMethod, strConfimMethod, strCancleMethod );
		labelOfConfim.text = Localization.GetValue("SUPPLY");
		labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle2");
		StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
	}

    /// <summary>
    /// Single-button notice: the confirm button is hidden and the cancel button carries the
    /// acknowledging caption, so only labelOfCancle is written.
    /// </summary>
    public void setStallSomeoneBuyItem(string content, int pTimeValid, GameObject goMethod, string cancleMethod)
    {
        labelOfContent.text = content;
        labelOfContent.lineWidth = 421;
        setButtonMsg(goMethod, null, cancleMethod);
        labelOfCancle.text = Localization.GetValue("Common_Button_Label_Confim3");
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
    }

    /// <summary>
    /// This setter and the two after it take ready display text rather than a key and use the plain
    /// confirm and cancel captions.
    /// </summary>
    public void setFriendShipFull(string content, int pTimeValid, GameObject goMethod, string strConfimMethod, string cancleMethod)
    {
        labelOfContent.text = content;
        setButtonMsg(goMethod, strConfimMethod, cancleMethod);
        labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim");
        labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle");
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
    }

    public void setHeroBattleBeginNotify(string content, int pTimeValid, GameObject goMethod, string strConfimMethod, string cancleMethod)
    {
        labelOfContent.text = content;
        setButtonMsg(goMethod, strConfimMethod, cancleMethod);
        labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim");
        labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle");
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
    }
    public void setWorldBossBeginNotify(string content, int pTimeValid, GameObject goMethod, string strConfimMethod, string cancleMethod)
    {
        labelOfContent.text = content;
        setButtonMsg(goMethod, strConfimMethod, cancleMethod);
        labelOfConfim.text = Localization.GetValue("Common_Button_Label_Confim");
        labelOfCancle.text = Localization.GetValue("Common_Button_Label_Cancle");
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
    }

    /// <summary>
    /// Same single-button layout as setStallSomeoneBuyItem, but the content comes from a fixed
    /// localization key.
    /// </summary>
    public void setTeamMissionNotice(int pTimeValid, GameObject goMethod, string cancleMethod) 
    {
        labelOfContent.text = Localization.GetValue("Task_Tutorial_Special_Team_Mission");
        setButtonMsg(goMethod, null, cancleMethod);
        labelOfContent.lineWidth = 421;
        labelOfCancle.text = Localization.GetValue("Common_Button_Label_Confim3");
        StartCoroutine(StartTimeCounter(pTimeValid, gameObject));
    }
	
	/// <summary>
	/// Runs without waiting until its first yield, so the first suffix appears as soon as it is
	/// started. Example: pCount 3 shows ori followed by (3S), then (2S) and (1S) one second apart,
	/// and the loop ends after about three seconds. It stops early once go is destroyed or this
	/// component is disabled. A count of 0 or less leaves the text untouched.
	/// </summary>
	private IEnumerator StartTimeCounter( int pCount, GameObject go ) {
		// ori is captured once, so each tick rebuilds the text from it instead of stacking
		// suffixes; any other change to labelOfContent during the countdown is overwritten on the
		// next tick.
		string ori = labelOfContent.text;
		while( go != null && enabled && pCount > 0 ) {
	   		// The count is tinted with a fixed color built from 0–255 components and closed with
	   		// [-], leaving the original text in its own color.
	   		labelOfContent.text = ori + "[" + NGUITools.EncodeColor(DHUtils.parColorFromInt255(new Vector4(238.0f, 16.0f, 0.0f,255.0f))) + "](" + pCount + "S)[-]";
			pCount--;
			yield return new WaitForSeconds(1.0f);
		}
	}
}
