/*
 * Runs the totem window: it wires the buttons, asks the server for the player's totem list, and
 * redraws the list and detail panels from the replies. Every reply comes through NetworkMsgProc,
 * which deserializes it and hands it to a response handler. Each totem list is regrouped into
 * activatable, owned and locked entries, each group sorted, and joined into mozunSortedlist.
 * currIndex points into that sorted list, and every button handler reads it. Each request opens a
 * half-waiting window that its response closes; attack and change replies also update the shared
 * DHMagicSystem.attackMozun and changeMozun records.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;

// 图腾系统界面
public class DHMagicSystemWindow : MonoBehaviour 
{
	/// <summary>
	/// Root of every Find path used in FindUsefulGameObjects, and of the "Label" child filled in
	/// Start.
	/// </summary>
	public GameObject root;
	/// <summary>
	/// One instance is made per totem in CreateMagicNameList; when this is null, no rows are
	/// created.
	/// </summary>
	public GameObject nameItemPrefab;
	public GameObject improveButton;
	public GameObject closeButton;
	public GameObject attackButton;
	public GameObject changeButton;	
	public GameObject upButton;
	public GameObject downButton;
    public GameObject confirmButton;
    public GameObject ruleButton;

	private float 			CurCamaraFiewWidth;
	private float 			CurCamaraFiewHeight;
	private Transform 		anchorLeftOffset;
	private Transform 		anchorRightOffset;
	private Transform 		dragPanel;
	private Transform 		nameTable;
	private Transform 		progressBar;
	private Transform 		attrDesc;
	private Transform 		attrLocked;
	private Transform 		skillTitle;
	private Transform 		skillDesc;
	private Transform 		skillLocked;
	private Transform 		skillNo;
	private Transform 		introLabel;
	private Transform 		lockSprite;
	private Transform 		maskSprite;
	private Transform 		unlockPanel;
	/// <summary>
	/// Five star transforms, matching the order limit of 5 checked in UpdateBottomShow and
	/// UpdateStarsInfoUI.
	/// </summary>
	private Transform[] 	mozunStars = new Transform[5];
	private Transform 		titlePanel;
	private Transform 		fullTexture;
	public UITexture 		modelTexture;
	private GameObject 		m_avatarGo = null;
	private GameObject 		uiMagicModel = null;
	/// <summary>
	/// Replaced each time ShowMozunModel builds a model; EndShowSKill and ShowSkill reach the
	/// current model through it.
	/// </summary>
	private DHMagicModel	magicModelScript = null;

	/// <summary>
	/// Totems in server order. The whole list is replaced by the window-open reply, and single
	/// entries are swapped by id in unlock and upgrade replies.
	/// </summary>
	private List<Cmd.MoZunUnit> mozunUnitlist = null;
	/// <summary>
	/// Totems in display order; entry i is what the name-list child named i shows.
	/// </summary>
	private List<Cmd.MoZunUnit> mozunSortedlist = new List<Cmd.MoZunUnit>();
	/// <summary>
	/// Zero until the window-open reply arrives, so UpdateAllUI does nothing before then.
	/// </summary>
	private int mozunItemCount = 0;
	
	/// <summary>
	/// Index into mozunSortedlist, not into mozunUnitlist.
	/// </summary>
	private int currIndex = 0;
	/// <summary>
	/// UpdateNameListUI sets every row's background to entry 3 of this array.
	/// </summary>
	private string[] spriteNames = new string[]{"huiseanniu", "lanseanniu", "ziseanniu", "chengseanniu"};
	
	private UILabel testLabel;
    /// <summary>
    /// Written once into the root's "Label" child in Start.
    /// </summary>
    public static int fsdfsdfsdfds = 0x12345687;

    /// <summary>
    /// The subscriptions made here are removed in OnDisable, so a disabled window gets no network
    /// or close-all messages.
    /// </summary>
    void OnEnable()
    {
        Messenger.Broadcast("DestoryTutorual");
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
	}    
	void OnDisable()
	{
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
	}
	
	/// <summary>
	/// FindUsefulGameObjects must run before SetUIPositions, because SetUIPositions moves the
	/// anchor transforms it finds.
	/// </summary>
	void Start () 
	{		
		FindUsefulGameObjects();		
		SetUIPositions();
		
		DHUtils.SetUIButtonMessageCB(gameObject, closeButton, "OnClosedConfirm");
		DHUtils.SetButtonSoundName(closeButton, "click1");
		
		DHUtils.SetUIButtonMessageCB(gameObject, improveButton, "UnlockOrUpLevelMozunHandle");
		DHUtils.SetButtonSoundName(improveButton, "click1");
		
		DHUtils.SetUIButtonMessageCB(gameObject, attackButton, "MozunAttackButtonClick");
		DHUtils.SetButtonSoundName(attackButton, "click1");
		
		DHUtils.SetUIButtonMessageCB(gameObject, changeButton, "MozunChangeButtonClick");
		DHUtils.SetButtonSoundName(changeButton, "click1");
		
		DHUtils.SetUIButtonMessageCB(gameObject, confirmButton, "UnlockConfirmButtonClick");
		DHUtils.SetButtonSoundName(confirmButton, "click1");

        DHUtils.SetUIButtonMessageCB(this.gameObject, ruleButton, "OpenRule");
        DHUtils.SetButtonSoundName(ruleButton, "click1");
		
		DHUtils.SetUIButtonMessageCB(gameObject, upButton, "OnDragUp");
		DHUtils.SetUIButtonMessageCB(gameObject, downButton, "OnDragDown");
        // The list request goes out 0.1 s later from a coroutine; the waiting window opened next
        // is closed when the window-open reply arrives.
        StartCoroutine(SendWindowOpenMsg());
        DHUtils.OpenHalfWaitingWindow (string.Empty);

        // The label is looked up and filled only the first time Start runs.
        if (testLabel == null)
        {
            testLabel = this.root.transform.Find("Label").GetComponent<UILabel>();
            testLabel.text = string.Empty + fsdfsdfsdfds;
        }
	}
	
	void Update()
	{
	}
	
	void test()
	{
	}
	
	void OnClosedCancel()
	{
	}

    /// <summary>
    /// Returns the first unowned totem whose bag pieces cover its requirement, or null. Activatable
    /// entries come first in mozunSortedlist, so this is the highest-quality one among them. It
    /// also returns null while the list is still empty.
    /// </summary>
    string GetCanbeActiveMozun()
    {
        foreach (Cmd.MoZunUnit mo in mozunSortedlist)
        {
            if (mo.isHas == 0 && GetMozunMatCount(mo.moZunPieceId) >= mo.moZunPieceNum)
            {
                return mo.moZunName;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns a name only while no attack totem is equipped (id 0) and at least one totem is
    /// owned; otherwise null.
    /// </summary>
    string GetCanbeAttackMozun()
    {
        if (DHMagicSystem.attackMozun.moZunId == 0)
        {
            foreach (Cmd.MoZunUnit mo in mozunSortedlist)
            {
                if (mo.isHas == 1)
                {
                    return mo.moZunName;
                }
            }
        }

        return null;
    }
	
	/// <summary>
	/// An activatable totem takes priority: its name goes into the prompt. The empty-attack-slot
	/// prompt shows only when nothing is activatable. With neither case, the window closes at once.
	/// Confirm runs OnClosed and cancel does nothing.
	/// </summary>
	public void OnClosedConfirm()
	{


        QueryWithCheckBoxWindow.OnConfirm errorConfirmCB = new QueryWithCheckBoxWindow.OnConfirm(OnClosed);
        QueryWithCheckBoxWindow.OnCancel errorCancelCB = new QueryWithCheckBoxWindow.OnCancel(OnClosedCancel);

        string content = null;
        string canActiveMozunName = GetCanbeActiveMozun();

        if (canActiveMozunName != null)
        {
            content = Localization.GetValue("THE_CURRENT_ACTIVATE") + canActiveMozunName + Localization.GetValue("SURE_YOU_WANT_TO_LEAVE");
        }
        else if (GetCanbeAttackMozun() != null)
        {
            content = Localization.GetValue("CURRENTLY_IS_NOT_SET");
        }

        if (content != null)
        {
            DHUtils.OpenQueryConfirmWindow(
                errorConfirmCB, null, errorCancelCB,
                Localization.GetValue("HERO_BATTLE_QUIT_TITLE"),
                content,
                false, true, true,
                Localization.GetValue("Common_Button_Label_Confim2"),
                Localization.GetValue("Common_Button_Label_Cancle2"),
                null
                );
        }
        else
        {
            OnClosed();
        }

	}
	
	/// <summary>
	/// Also the handler for the close-all broadcast. It destroys the preview model before the
	/// battle panel destroys the window.
	/// </summary>
	public void OnClosed()
	{
        Messenger.Broadcast("HideTipControl");

		if (uiMagicModel != null)
		{
			Destroy(uiMagicModel);
			uiMagicModel = null;
		}
		
		DHBattleMainPanel.instance.DestroyMagicWindow();
	}
	
	/// <summary>
	/// Transform.Find returns null for a missing path, so a renamed child leaves its field null
	/// until it is first used.
	/// </summary>
	void FindUsefulGameObjects()
	{
		anchorLeftOffset 	= root.transform.Find("AnchorLeft/offset");
		anchorRightOffset 	= root.transform.Find("AnchorRight/offset");
		
		dragPanel 			= anchorLeftOffset.Find("DragPanel");
		nameTable 			= dragPanel.Find("list");
		
		progressBar 		= root.transform.Find("AnchorBottom/Progress Bar");
		
		attrDesc 			= anchorRightOffset.Find("AttrPanel/panel/desc");
		attrLocked 			= anchorRightOffset.Find("AttrPanel/panel/locked");
		skillTitle 			= anchorRightOffset.Find("SkillPanel/panel/name");
		skillDesc 			= anchorRightOffset.Find("SkillPanel/panel/desc");
		skillLocked 		= anchorRightOffset.Find("SkillPanel/panel/locked");
		skillNo 			= anchorRightOffset.Find("SkillPanel/panel/noskill");
		introLabel 			= anchorRightOffset.Find("introLabel");
		
		// Star children are named "0" to "4" under title/stars.
		for (int i=0; i<5; i++)
		{
			mozunStars[i] = root.transform.Find("title/stars/" + i);
		}
		
		lockSprite 			= root.transform.Find("AnchorCenter/lock");
		maskSprite 			= root.transform.Find("mask");
		unlockPanel 		= root.transform.Find("unlock_panel");
		titlePanel 			= root.transform.Find("title");

		fullTexture 		= root.transform.Find("AnchorBottom/full");
	}
	
	/// <summary>
	/// Scrolls the name list one step in the positive direction; OnDragDown is the same with -8.
	/// </summary>
	void OnDragUp()
	{
		MyLog ("OnDragUp");
		UIDraggablePanel 	ump = dragPanel.GetComponent<UIDraggablePanel>();
		ump.scrollWheelFactor = 0.1f;
		ump.Scroll(8f);
	}
	
	void OnDragDown()
	{
		MyLog ("OnDragDown");
		UIDraggablePanel 	ump = dragPanel.GetComponent<UIDraggablePanel>();
		ump.scrollWheelFactor = 0.1f;
		ump.Scroll(-8f);
	}

    /// <summary>
    /// After opening the rule dialog, sets the scroll factor on its draggable panel and scrolls it.
    /// Any missing component along the way is skipped.
    /// </summary>
    void OpenRule()
    {        
        string title = Localization.GetValue("GAME_SHOWS");
        string tip = Localization.GetValue("MAGIC_INSTRUCTIONS");
        DHUtils.OpenGuildRuleDialog(title, tip);

        QueryWindow window = DHUtils.mGuildRuleWindow.GetComponentInChildren<QueryWindow>();
        if (window != null)
        {
            UIDraggablePanel panel = window.GetComponentInChildren<UIDraggablePanel>();
            if (panel != null)
            {
                panel.scrollWheelFactor = 0.1f;
                panel.Scroll(6f);
            }
        }
    }
	
	void SetUIPositions()
	{
		CurCamaraFiewWidth 	= DHUtils.GetCurCamaraFiewWidth(gameObject);
		CurCamaraFiewHeight = DHUtils.GetCurCamaraFiewHeight(gameObject);
		MyLog("CurCamaraFiewWidth=" + CurCamaraFiewWidth + ", CurCamaraFiewHeight=" + CurCamaraFiewHeight);
		
		// Views narrower than 1000 units pull the left anchor 43 units left and push the right
		// anchor 35 units right.
		if (CurCamaraFiewWidth < 1000)
		{
			anchorLeftOffset.localPosition += new Vector3(-43, 0, 0);
			anchorRightOffset.localPosition += new Vector3(35, 0, 0);
		}
	}
	
	/// <summary>
	/// Rebuilds the sorted list, then keeps the highlighted totem selected. Regrouping can move it:
	/// an unlocked totem moves from the activatable group into the owned group. With a null
	/// argument, or an id that is not found, currIndex keeps its old value (0 at first).
	/// </summary>
	void UpdateAllUI(Cmd.MoZunUnit mo_hl)
	{
		if(mozunUnitlist == null || mozunItemCount <= 0)
		{
			return;
		}
		
		UpdateNameListUI();
		
		if (mo_hl != null)
		{	//依据mo_hl.moZunId查找它在mozunSortedlist中的位置，赋值给currIndex
			for (int i=0; i<mozunSortedlist.Count; i++)
			{
				if (mozunSortedlist[i].moZunId == mo_hl.moZunId)
				{
					currIndex = i;
					break;
				}
			}
		}

		UpdateMozunInfoUI(mozunSortedlist[currIndex]);
		UpdateButtonShowText();
	}
	
	/// <summary>
	/// true shows only the unlock panel and hides the title and the left, right and bottom anchors;
	/// false restores them.
	/// </summary>
	void UpdateUnlockEffectUI(bool isShow)
	{
		unlockPanel.gameObject.SetActive(isShow);
		titlePanel.gameObject.SetActive(!isShow);
		root.transform.Find("AnchorLeft").gameObject.SetActive(!isShow);
		root.transform.Find("AnchorRight").gameObject.SetActive(!isShow);
		root.transform.Find("AnchorBottom").gameObject.SetActive(!isShow);
	}
	
	void UnlockConfirmButtonClick()
	{
		UpdateUnlockEffectUI(false);
	}
	
	/// <summary>
	/// Unowned totems return early, because UpdateMozunInfoUI hides both buttons for them.
	/// Otherwise each label shows whether the selected totem already fills the change slot or the
	/// attack slot.
	/// </summary>
	void UpdateButtonShowText()
	{
		UILabel label = null;
		
		if (mozunSortedlist[currIndex].isHas == 0)
		{
			return;
		}
		
		label 				= changeButton.GetComponentInChildren<UILabel>();
		if (mozunSortedlist[currIndex].moZunId == DHMagicSystem.changeMozun.moZunId)
		{
			label.text 			= Localization.GetValue("HAS_DEMONSTRATED");
		}
		else
		{
			label.text 			= Localization.GetValue("DEMONSTRATED");
		}
		
		label 				= attackButton.GetComponentInChildren<UILabel>();
		if (mozunSortedlist[currIndex].moZunId == DHMagicSystem.attackMozun.moZunId)
		{
			label.text 			= Localization.GetValue("HAVE_TO_PLAY");
		}
		else
		{
			label.text 			= Localization.GetValue("TO_PLAY");
		}
	}
	
	/// <summary>
	/// A totem counts as maxed when it is owned with order 5 or more; then the full texture
	/// replaces the bar and the button. Otherwise the bar shows bag pieces over required pieces.
	/// For example, 30 of 80 shows "30/80" and a slider value of 0.375.
	/// </summary>
	void UpdateBottomShow(Cmd.MoZunUnit mo)
	{
		bool isFullUpgrade = false;		//满级
		if (mo.isHas == 1 && mo.moZunOrder >= 5)
		{
			isFullUpgrade = true;
		}
		
		fullTexture.gameObject.SetActive(isFullUpgrade);
		progressBar.gameObject.SetActive(!isFullUpgrade);
		improveButton.SetActive(!isFullUpgrade);
		
		if (mo.isHas == 0)
		{
			improveButton.GetComponentInChildren<UILabel>().text = Localization.GetValue("THE_ACTIVATION");
		}
		else if (mo.isHas == 1 && mo.moZunOrder < 5)
		{
			improveButton.GetComponentInChildren<UILabel>().text = Localization.GetValue("THE_ADVANCED");
		}
		
		if (!isFullUpgrade)
		{
			int current = GetMozunMatCount(mo.moZunPieceId);
			
			UILabel label = progressBar.GetComponentInChildren<UILabel>();
			label.text = current + "/" + mo.moZunPieceNum;
			
			UISlider slider = progressBar.GetComponent<UISlider>();
			slider.sliderValue = (float)current/(float)mo.moZunPieceNum;
		}
	}
	
	/// <summary>
	/// Owned totems show their attributes and skill; locked ones show the unlock description under
	/// the lock sprite and mask. Both paths then refresh the stars and the bottom bar.
	/// </summary>
	void UpdateMozunInfoUI(Cmd.MoZunUnit mo)
	{
		if (mo.isHas == 1)
		{
			attackButton.SetActive(true);
			changeButton.SetActive(true);
			
			attrDesc.gameObject.SetActive(true);
			attrLocked.gameObject.SetActive(false);
			skillLocked.gameObject.SetActive(false);
			introLabel.gameObject.SetActive(false);
			lockSprite.gameObject.SetActive(false);
			maskSprite.gameObject.SetActive(false);
			
			UILabel attrDescLabel = attrDesc.GetComponent<UILabel>();
			attrDescLabel.font.verticalSpacing = 5;
			// '|' in the attribute text separates lines, so "A|B" shows as two lines.
			attrDescLabel.text = mo.mozunAttrDes.Replace("|", "\n");
			
			// A skill id above 0 means the totem has a skill; otherwise the no-skill label shows.
			if (mo.moZunSkillId > 0)
			{	//有技能
				skillTitle.gameObject.SetActive(true);
				skillDesc.gameObject.SetActive(true);
				skillNo.gameObject.SetActive(false);
				
				skillTitle.GetComponent<UILabel>().text = mo.skillTitle;
				skillDesc.GetComponent<UILabel>().text = mo.skillDescribe;
			}
			else
			{	//无技能				
				skillTitle.gameObject.SetActive(false);
				skillDesc.gameObject.SetActive(false);
				skillNo.gameObject.SetActive(true);
			}
		}
		else
		{
			attackButton.SetActive(false);
			changeButton.SetActive(false);
			
			attrDesc.gameObject.SetActive(false);
			skillTitle.gameObject.SetActive(false);
			skillDesc.gameObject.SetActive(false);
			skillNo.gameObject.SetActive(false);
			
			attrLocked.gameObject.SetActive(true);
			skillLocked.gameObject.SetActive(true);
			introLabel.gameObject.SetActive(true);
			introLabel.GetComponent<UILabel>().text = mo.moZunUnlockDescribe;
			
			lockSprite.gameObject.SetActive(true);
			maskSprite.gameObject.SetActive(true);
		}
		
		UpdateStarsInfoUI(mo);
		UpdateBottomShow(mo);
	}
	
	/// <summary>
	/// For an owned totem, the first moZunOrder stars get the lit sprite and the rest the unlit
	/// one. Order 3 lights stars 0–2; any order of 5 or more lights all five. Stars are hidden for
	/// unowned totems.
	/// </summary>
	void UpdateStarsInfoUI(Cmd.MoZunUnit mo)
	{
		if (mo.isHas == 1)
		{
			int currentOrder = mo.moZunOrder;
			for (int i=0; i<5; i++)
			{
				mozunStars[i].gameObject.SetActive(true);
				UISprite sprite = mozunStars[i].GetComponent<UISprite>();
				if (i < currentOrder)
				{
					sprite.spriteName = "xingxing1";
				}
				else
				{
					sprite.spriteName = "xingxing2";
				}
			}
		}
		else
		{
			for (int i=0; i<5; i++)
			{
				mozunStars[i].gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Needs a child named i under nameTable for each i below mozunItemCount, as
	/// CreateMagicNameList makes them. Each row gets the name and quality color of sorted entry i.
	/// </summary>
	void UpdateNameListUI()
	{
		List<Cmd.MoZunUnit> list1 = new List<Cmd.MoZunUnit>();
		List<Cmd.MoZunUnit> list2 = new List<Cmd.MoZunUnit>();
		List<Cmd.MoZunUnit> list3 = new List<Cmd.MoZunUnit>();
		
		// 3种图腾： 可激活、已激活、未激活
		for (int i=0; i<mozunItemCount; i++)
		{
			Cmd.MoZunUnit mo = mozunUnitlist[i];
			
			// The same test as GetCanbeActiveMozun: unowned with enough pieces in the bag.
			if (mo.isHas == 0 && GetMozunMatCount(mo.moZunPieceId) >= mo.moZunPieceNum)
			{	// 可激活的图腾
				list1.Add(mo);
			}
			else if (mo.isHas == 1)
			{	// 已激活的图腾
				list2.Add(mo);
			}
			else
			{	// 未激活图腾
				list3.Add(mo);
			}
		}
		
		SortMozunList(list1);
		SortMozunList(list2);
		SortMozunList(list3);
		
		mozunSortedlist.Clear();
		for (int i=0; i<list1.Count; i++)
		{
			mozunSortedlist.Add(list1[i]);
		}
		for (int i=0; i<list2.Count; i++)
		{
			mozunSortedlist.Add(list2[i]);
		}
		for (int i=0; i<list3.Count; i++)
		{
			mozunSortedlist.Add(list3[i]);
		}
		
		for (int i=0; i<mozunItemCount; i++)
		{
			Cmd.MoZunUnit 	mo 		= mozunSortedlist[i];
			Transform 		child 	= nameTable.Find("" + i);
			UILabel 		label 	= child.Find("text").GetComponent<UILabel>();
			
			label.text = mo.moZunName;
			label.color = GetColorByQuality(mo.moZunQuality);
			label.effectColor = Color.black;
			
			UISprite sprite = child.GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>();
			
			sprite.spriteName = spriteNames[3];
			
			// The "amount" child marks activatable rows and the "lock" child marks unowned rows,
			// so an activatable row shows both.
			if (mo.isHas == 0 && GetMozunMatCount(mo.moZunPieceId) >= mo.moZunPieceNum)
			{
				child.Find("amount").gameObject.SetActive(true);
			}
			else
			{
				child.Find("amount").gameObject.SetActive(false);
			}
			
			if (mo.isHas == 0)
			{
				child.Find("lock").gameObject.SetActive(true);
			}
			else
			{
				child.Find("lock").gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Qualities 1 to 4 each get their own color; any other value stays white.
	/// </summary>
	Color GetColorByQuality(int quality)
	{
		Color color = Color.white;
		switch(quality)
		{
		case 1:
			color = new Color32(238,238,238,238);
			break;
		case 2:
			color = new Color32(0,178,238,255);
			break;
		case 3:
			color = new Color32(160,32,240,255);
			break;
		case 4:
			color = new Color32(255,215,0,255);
			break;
		}
		
		return color;
	}
	
	/// <summary>
	/// Orders by quality descending, then by id ascending. For example, (q4,id7), (q2,id3),
	/// (q4,id5) becomes (q4,id5), (q4,id7), (q2,id3).
	/// </summary>
	void SortMozunList(List<Cmd.MoZunUnit> mozunList)
	{
		mozunList.Sort(
			delegate(Cmd.MoZunUnit left, Cmd.MoZunUnit right)
			{
				if (left.moZunQuality > right.moZunQuality)
				{
					return -1;
				}
				else if (left.moZunQuality == right.moZunQuality)
				{
					if (left.moZunId > right.moZunId)
					{
						return 1;
					}
					else if (left.moZunId == right.moZunId)
					{
						return 0;
					}
					else
					{
						return -1;
					}
				}
				else
				{
					return 1;
				}
			}
		);
	}
	
	public void CreateMagicNameList()
	{
		// Rows are built only once; a second window-open reply reuses the existing children.
		if (nameTable.childCount > 0)
		{
			MyLog ("nameTable.childCount > 0 !!!");
			return;
		}
		
		for (int i=0; i<mozunItemCount; i++)
		{
			GameObject temp = null;
			if (nameItemPrefab != null)
			{
				temp = (GameObject)(Instantiate (nameItemPrefab));
				// The row name is the index that OnNameItemChecked parses back and that
				// UpdateNameListUI and SwitchItemChecked find rows by.
				temp.name = "" + i;
				temp.transform.parent = nameTable;
				temp.transform.localPosition = Vector3.zero;
				temp.transform.localScale = Vector3.one;
				
				UICheckbox checkbox = temp.GetComponent<UICheckbox>();
				// Sharing nameTable as the radio root keeps only one row checked at a time.
				checkbox.radioButtonRoot = nameTable;
				checkbox.onStateChangeWithObj = OnNameItemChecked;
				
				if (i == 0)
				{
					checkbox.isChecked = true;
				}
			}
		}
		
		UITable table = nameTable.GetComponent<UITable>();
		// Asks the table to lay out the new rows.
		table.repositionNow = true;
	}
	
	/// <summary>
	/// Acts only on the row being checked, so the false callback from the row being unchecked is
	/// ignored.
	/// </summary>
	public void OnNameItemChecked(GameObject go, bool state)
	{
		if (state)
		{
			currIndex 				= int.Parse(go.name);
			Cmd.MoZunUnit 	temp 	= mozunSortedlist[currIndex];
			
			UpdateMozunInfoUI(temp);
			ShowMozunModel(temp);
			UpdateButtonShowText();
			
		}
	}
	
	/// <summary>
	/// Checks row i, then scrolls if the row lies past a lower limit 100 units below the up button.
	/// For example, with the up button at y 200 the limit is 100. A row at y -200 in a panel at y 0
	/// gives posY 150, so the panel springs to y -50. The target is never set below -185.
	/// </summary>
	public void SwitchItemChecked(int i, int prev)
	{
		Transform child = nameTable.Find("" + i);
		UICheckbox checkbox = child.GetComponent<UICheckbox>();
		checkbox.isChecked = true;
		
		//底边界
		float downY = upButton.transform.localPosition.y - 100;
		float tempY = child.localPosition.y;
		
		float posY = tempY + 350 + dragPanel.localPosition.y;
		if (posY > downY)
		{
			UIDraggablePanel draggablePanel = dragPanel.GetComponent<UIDraggablePanel>();
			float offsetY = posY - downY;
			Vector3 dragPos = draggablePanel.transform.localPosition - new Vector3(0, offsetY, 0);
			
			if (dragPos.y < -185)
			{
				dragPos.y = -185;
			}
			
			SpringPanel.Begin(draggablePanel.gameObject, dragPos, 8);
		}
	}
	
	/// <summary>
	/// Has no body, so every MyLog call, including those in printDebugInfo, produces no output.
	/// </summary>
	void MyLog(string info)
	{
	}
	
	/// <summary>
	/// Destroys any previous preview, then builds an avatar from the totem's model and map ids.
	/// When the avatar is null, no preview is made and uiMagicModel stays null.
	/// </summary>
	public void ShowMozunModel(Cmd.MoZunUnit mo)
	{
		int i = 0;
		int modelResID = mo.moZunModel;
		int mapID = mo.mozunMap;
		
		if (uiMagicModel != null)
		{
			Destroy(uiMagicModel);
			uiMagicModel = null;
		}
		
        modelTexture.shader = Shader.Find("Unlit/Premultiplied Colored");
		m_avatarGo = DHNonPlayerAvatar.CreateAvatar(modelResID, mapID);
		
		if (m_avatarGo != null)
		{
			GameObject bundleLoad = Resources.Load("Prefabs/Artifact/UIMagicModel") as GameObject;	
			uiMagicModel = Instantiate (bundleLoad) as GameObject;
			magicModelScript = uiMagicModel.GetComponent<DHMagicModel>();
			
			magicModelScript.CreateMozunModel(m_avatarGo, mo);
			// i is 0 here, so the preview sits at y 1000.
			uiMagicModel.transform.localPosition = new Vector3 (0, (i + 1) * 1000, 0);
			// The preview camera renders into modelTexture.
			magicModelScript.ShowCamera(modelTexture);
			magicModelScript.m_showCamera.ResetAspect();
		}
		
		if (mo.isHas == 1)
		{
			// Only owned totems play their skill and effect.
			StartCoroutine(ShowSkill());
		}
	}
	
	public void EndShowSKill()
	{
		if (magicModelScript != null)
		{
			magicModelScript.EndShowSkill();
		}
	}
	
	/// <summary>
	/// Waits one frame after ShowMozunModel before playing the skill and effect on the current
	/// model.
	/// </summary>
	public IEnumerator ShowSkill()
	{
		yield return null;
		if (magicModelScript != null)
		{
			magicModelScript.ShowSkill();
			magicModelScript.ShowEffect();
		}
	}
	
	private IEnumerator SendWindowOpenMsg()
	{
		yield return new WaitForSeconds(0.1f);
		
		// The open request carries an empty UnlockMoZun body.
		Cmd.UnlockMoZun 	bag 	= new Cmd.UnlockMoZun();
		DHMain.App.SendNetworkMsg<Cmd.UnlockMoZun>(MsgNode.E_CMD.E_LC_MSG_OPEN_MOZUN_WINDOW, bag);
	}
	
	/// <summary>
	/// Sends an unlock request for an unowned totem and an upgrade request for an owned one, with
	/// the same body holding the id.
	/// </summary>
	void UnlockOrUpLevelMozunHandle()
	{
		MyLog ("UnlockOrUpLevelMozunHandle!");
		
		Cmd.MoZunUnit mo = mozunSortedlist[currIndex];
		MsgNode.E_CMD cmd = MsgNode.E_CMD.E_LC_MSG_UNLOCK_MOZUN;
		
		Cmd.UnlockMoZun 	bag 	= new Cmd.UnlockMoZun();
		bag.moZunId = mo.moZunId;
		
		if (mo.isHas == 1)
		{
			cmd = MsgNode.E_CMD.E_LC_MSG_UPLEVEL_MOZUN;
		}
		DHMain.App.SendNetworkMsg<Cmd.UnlockMoZun>(cmd, bag);
		
		DHUtils.OpenHalfWaitingWindow (string.Empty);
	}
	
	/// <summary>
	/// On success, the new unit replaces the old one by id in mozunUnitlist. The bag update comes
	/// before UpdateAllUI, so the piece counts used for regrouping are current. A non-null
	/// failed_msg shows its text instead.
	/// </summary>
	void OnMozunUnlockOrUpLevelRsp(MsgNode.E_CMD msg, Cmd.MoZunUnit mo, Cmd.Message failed_msg)
	{	
		DHUtils.CloseHalfWaitingWindow();
		
		if (failed_msg == null)
		{	//操作成功
			//记下之前选项页签的位置currIndex
			int prev = currIndex;
			
			//更新mozunUnitlist
			for(int i=0; i<mozunUnitlist.Count; i++)
			{
				if(mozunUnitlist[i].moZunId == mo.moZunId)
				{
					mozunUnitlist[i] = mo;
					break;
				}
			}
			
			if (mo.bag != null)
			{
				DHMain.playerFunction.BagListUpdate(mo.bag);
			}
			
			//更新页面显示
			UpdateAllUI(mo);
			//移动滚动条，并使当前选项被选中
			SwitchItemChecked(currIndex, prev);
			
			// An unlock also shows the unlock panel and the model; an upgrade of the equipped
			// attack totem copies the new data into attackMozun.
			if (msg == MsgNode.E_CMD.E_LC_MSG_UNLOCK_MOZUN)
			{
				//开启图腾的解锁蒙版
				UpdateUnlockEffectUI(true);
				//开启图腾模型动画
				ShowMozunModel(mo);
			}
			else if (msg == MsgNode.E_CMD.E_LC_MSG_UPLEVEL_MOZUN)
			{
				if(DHMagicSystem.attackMozun.moZunId == mo.moZunId)
				{
					DHMagicSystem.CopyMozunUnitInfo(mo, DHMagicSystem.attackMozun);
				}
			}
		}
		else
		{	//操作失败
			DHUtils.OpenCommonDialog(failed_msg.msg);
		}
	}
	
	/// <summary>
	/// Toggles the attack slot: the equipped totem sends a cancel, any other totem sends an equip.
	/// </summary>
	void MozunAttackButtonClick()
	{
		MyLog("MozunAttackButtonClick!");
		
		MsgNode.E_CMD 	cmd 	= MsgNode.E_CMD.E_LC_MSG_ATTACK_MOZUN;
		Cmd.AttackMoZun 	bag 	= new Cmd.AttackMoZun();
		bag.moZunId = mozunSortedlist[currIndex].moZunId;
		
		//当已装备图腾时取消装备，否则设置图腾到装备位
		if (DHMagicSystem.attackMozun.moZunId == bag.moZunId)
		{
			cmd = MsgNode.E_CMD.E_LC_MSG_CANCEL_ATTACK_MOZUN;
		}
		DHMain.App.SendNetworkMsg<Cmd.AttackMoZun>(cmd, bag);
		
		DHUtils.OpenHalfWaitingWindow (string.Empty);
	}
	
	/// <summary>
	/// An equip copies whichever entry is selected when the reply arrives; a cancel clears the
	/// slot's id and model. Button labels are refreshed whether or not the request succeeded.
	/// </summary>
	void OnMozunAttackRsp(MsgNode.E_CMD msg, int success)
	{		
		DHUtils.CloseHalfWaitingWindow();
		
		if (success == 1)
		{	//操作成功
			if (msg == MsgNode.E_CMD.E_LC_MSG_ATTACK_MOZUN)
			{	//复制图腾信息
				DHMagicSystem.CopyMozunUnitInfo(mozunSortedlist[currIndex], DHMagicSystem.attackMozun);
			}
			else if (msg == MsgNode.E_CMD.E_LC_MSG_CANCEL_ATTACK_MOZUN)
			{	//清空图腾装备位
				DHMagicSystem.attackMozun.moZunId = 0;
				DHMagicSystem.attackMozun.moZunModel = 0;
			}
		}
		else
		{	//操作失败
			DHUtils.OpenCommonDialog(Localization.GetValue("OPERATION_FAILED"));
		}
		
		UpdateButtonShowText();
	}
	
	/// <summary>
	/// Toggles the change slot the same way: the totem already in the slot sends the change-over
	/// command.
	/// </summary>
	void MozunChangeButtonClick()
	{
		MyLog ("MozunChangeButtonClick!");
		
		MsgNode.E_CMD 	cmd 	= MsgNode.E_CMD.E_LC_MSG_MY_MOZUN_CHANGE;
		Cmd.ChangeToMoZun 	bag 	= new Cmd.ChangeToMoZun();
		bag.moZunId = mozunSortedlist[currIndex].moZunId;
		
		if (DHMagicSystem.changeMozun.moZunId == mozunSortedlist[currIndex].moZunId)
		{	//已上阵的图腾再被点击时，取消上阵的图腾
			cmd = MsgNode.E_CMD.E_LC_MSG_MOZUN_CHANGE_OVER;
		}
		DHMain.App.SendNetworkMsg<Cmd.ChangeToMoZun>(cmd, bag);

		//发送等待提示
		DHUtils.OpenHalfWaitingWindow (string.Empty);
	}
	
	/// <summary>
	/// On success, a change copies the selected totem into changeMozun and calls
	/// ChangeToMagicPlayer(false); a change-over clears the slot and calls RebackToNormalPlayer(1).
	/// </summary>
	void OnMozunChangeRsp(MsgNode.E_CMD msg, int success)
	{
		//关闭等待提示
		DHUtils.CloseHalfWaitingWindow();
		
		if (success == 1)
		{	//操作成功，回复联机或单机状态的玩家模型和相关数据
			if (msg == MsgNode.E_CMD.E_LC_MSG_MY_MOZUN_CHANGE)
			{	//上阵图腾，变身上阵的图腾模型
				//复制图腾信息
				DHMagicSystem.CopyMozunUnitInfo(mozunSortedlist[currIndex], DHMagicSystem.changeMozun);
				DHMagicSystem.ChangeToMagicPlayer(false);
			}
			else if (msg == MsgNode.E_CMD.E_LC_MSG_MOZUN_CHANGE_OVER)
			{	//取消上阵图腾，变回原来玩家模型
				//清空图腾上阵位
				DHMagicSystem.changeMozun.moZunId = 0;
				DHMagicSystem.changeMozun.moZunModel = 0;
				DHMagicSystem.RebackToNormalPlayer(1);
			}
		}
		else
		{	//操作失败，提示玩家
			DHUtils.OpenCommonDialog(Localization.GetValue("OPERATION_FAILED"));
		}
		
		UpdateButtonShowText();
	}
	
	/// <summary>
	/// Adds the amounts of every bag entry whose typeId matches, so split stacks count together:
	/// stacks of 30 and 50 give 80. Returns 0 when none match.
	/// </summary>
	public int GetMozunMatCount(long id)
	{
		int result = 0;
		
		Cmd.BagItem item = null;
		for (int i=0; i<DHMain.playerFunction.mBagItemList.Count; i++)
		{
			item = DHMain.playerFunction.mBagItemList[i];
			if (item.typeId == id)
			{
				result += item.amount;
			}
		}
		
		return result;
	}
	
	//收取网络消息回调函数
	void NetworkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
		
		MyLog("DHMagicSystemWindow, cmd=" + cmd);
		
		switch (cmd)
		{
		case MsgNode.E_CMD.E_LC_MSG_OPEN_MOZUN_WINDOW:
		{
			DHUtils.CloseHalfWaitingWindow();
			
			Cmd.PlayerMoZuns 	temp = new Cmd.PlayerMoZuns();
			DHAppManager.ProtoBufDeserialize<Cmd.PlayerMoZuns>(temp, node.msg);
			// Replaces the whole list. Rows are built, then UpdateAllUI(null) sorts the list and
			// fills them.
			mozunUnitlist = temp.moZunUnits;
			mozunItemCount = mozunUnitlist.Count;
			MyLog("mozunItemCount=" + mozunItemCount);
			
			printDebugInfo();

			CreateMagicNameList();
			UpdateAllUI(null);
		}
		break;
		
		case MsgNode.E_CMD.E_LC_MSG_UNLOCK_MOZUN:
		case MsgNode.E_CMD.E_LC_MSG_UPLEVEL_MOZUN:
		{
			DHUtils.CloseHalfWaitingWindow();
			
			Cmd.MoZunUnit temp = new Cmd.MoZunUnit();
			DHAppManager.ProtoBufDeserialize<Cmd.MoZunUnit>(temp, node.msg);
			// The unit's own msg field carries any failure; null means success.
			OnMozunUnlockOrUpLevelRsp(cmd, temp, temp.msg);
		}
		break;
		
		case MsgNode.E_CMD.E_LC_MSG_ATTACK_MOZUN:
		case MsgNode.E_CMD.E_LC_MSG_CANCEL_ATTACK_MOZUN:
		{
			Cmd.AttackMoZunSuccess temp = new Cmd.AttackMoZunSuccess();
			DHAppManager.ProtoBufDeserialize<Cmd.AttackMoZunSuccess>(temp, node.msg);
			MyLog("instance.success=" + temp.success);
			OnMozunAttackRsp(cmd, temp.success);
		}
		break;
		
		case MsgNode.E_CMD.E_LC_MSG_MY_MOZUN_CHANGE:
		case MsgNode.E_CMD.E_LC_MSG_MOZUN_CHANGE_OVER:
		{
			Cmd.ChangeToMoZunSuccess temp = new Cmd.ChangeToMoZunSuccess();
			DHAppManager.ProtoBufDeserialize<Cmd.ChangeToMoZunSuccess>(temp, node.msg);
			MyLog("instance.success=" + temp.success);
			OnMozunChangeRsp(cmd, temp.success);
		}
		break;
		
		// Pushes updated player data into DHMain.playerFunction.
		case MsgNode.E_CMD.E_LC_MSG_MOZUN_PLAYER_UPDATE:
		{
			Cmd.Player temp = new Cmd.Player();
            DHAppManager.ProtoBufDeserialize<Cmd.Player>(temp, node.msg);
            DHMain.playerFunction.UpdatePlayerData(temp);
		}
        break;
		}
	}

    void printDebugInfo()
    {
        // Prints nothing unless DHArtifactUtil.isLog is set.
        if (!DHArtifactUtil.isLog)
        {
            return;
        }

        MyLog("mozunItemCount = " + mozunItemCount);
        for (int i=0; i<mozunItemCount; i++)
        {
            Cmd.MoZunUnit mo = mozunUnitlist[i];
            MyLog("" + mo.moZunName + ", " + mo.isHas + ", " + mo.moZunId + ", " + mo.moZunModel + ", " + mo.mozunMap + ", " 
			+ mo.moZunQuality + ", " + mo.moZunSkillId + ", " + mo.time);
        }
    }
	
	//测试用代码
	IEnumerator test000()
	{
		// After one second, builds a local totem list and runs the same CreateMagicNameList and
		// UpdateAllUI path as the window-open reply.
		yield return new WaitForSeconds(1);
		
		DHUtils.CloseHalfWaitingWindow();
		mozunUnitlist = new List<Cmd.MoZunUnit>();
		
		string[] 	texts 	= {
			"490806,牛头怪,31032101,31031101,31032101,1,31033011,0,出战时间+7|金币掉落率+225%, , ,收集牛头怪的灵魂碎片10个可解锁", 
			"490701,独眼巨人,32010101,32011101,32012101,4,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			"490719,牛头首领,32190101,32191101,32192101\t,4,32193011,32193141,出战时间+7|金币掉落率+225%,旋风斧,发动移动的龙卷风，对进入范围的目标造成多次伤害。,收集牛头首领的灵魂碎片80个可解锁", 
			
			"400001,111,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400002,222,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400003,333,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400004,44,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400005,5,32010101,32011101,32012101,2,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400006,6,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400007,7,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁", 
			
			"400008,8,32010101,32011101,32012101,3,32013011,32013141,出战时间+7|金币掉落率+225%,死亡射线,用独眼向直线方向射出光线，对范围内的目标造成多次伤害。,收集独眼巨人的灵魂碎片80个可解锁",
			
			"400009,9,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400010,10,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400011,11,32010101,32011101,32012101,2,32013011,32013141,xx,aa,bb,cc",
			
			"400012,12,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400013,13,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400014,14,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400015,15,32010101,32011101,32012101,2,32013011,32013141,xx,aa,bb,cc",
			
			"400016,16,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
			
			"400017,17,32010101,32011101,32012101,3,32013011,32013141,xx,aa,bb,cc",
		};
		
		mozunItemCount = texts.Length;
		
		for (int i=0; i<mozunItemCount; i++)
		{
			Cmd.MoZunUnit 	data 	= new Cmd.MoZunUnit();
			// Each entry splits on commas into twelve fields, read in order: id, name, monster,
			// model, map, quality, attack, skill id, attribute text, skill title, skill
			// description and unlock description.
			string[] 		configs = texts[i].Split(',');
			
			data.moZunId = int.Parse(configs[0]);
			data.moZunName = configs[1];
			data.moZunMonster = int.Parse(configs[2]);
			data.moZunModel = int.Parse(configs[3]);
			data.mozunMap = int.Parse(configs[4]);
			data.moZunQuality = int.Parse(configs[5]);
			// Every entry starts unowned.
			data.isHas = 0;
			data.moZunAttack = int.Parse(configs[6]);
			data.moZunSkillId = int.Parse(configs[7]);
			data.mozunAttrDes = configs[8];
			data.skillTitle = configs[9];
			data.skillDescribe = configs[10];
			data.moZunUnlockDescribe = configs[11];
			// The required pieces grow by 200 per entry: 200 for the first, 600 for the third.
			data.moZunPieceNum = (i+1)*200;
			
			data.time = 30;
			
			mozunUnitlist.Add(data);
		}
		
		CreateMagicNameList();
		UpdateAllUI(null);
	}
}
