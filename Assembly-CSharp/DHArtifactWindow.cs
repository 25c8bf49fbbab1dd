/*
 * Drives a paging window of artifact units that the server supplies and upgrades. Start finds the
 * child widgets, wires the buttons and, after a short delay, sends an open request. The reply in
 * NetworkMsgProc fills artifactNetlist, picks a starting index, builds one drag object per unit
 * and draws the attribute, level and material panels for currIndex. Paging by drag or arrow ends
 * in RefreshPageAttr, which reads the centred object's name back into currIndex and redraws when
 * it changed. Upgrade replies replace the current unit and refresh bag data, player data and
 * panels.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;

public class DHArtifactWindow : MonoBehaviour 
{
	public GameObject root;
	public GameObject improveButton;
	public GameObject closeButton;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject labelItem1Prefab;
	public GameObject labelItem2Prefab;

	private Transform dragPanel;
	private Transform bottomLeftPanel;
	private Transform matPanel;
	private Transform unlockPanel;
	private Transform nextAttrGrid;
	private Transform nameGrid;
	private Transform valueGrid;
	private Transform progressBar;
	private Transform artifactName;
	private Transform[] matLabel = new Transform[2];
	private Transform[] matIcon = new Transform[2];
	private Transform[] matSlot = new Transform[2];
	private Transform[] checkBoxs = new Transform[2];	
	private Transform[] costLabel = new Transform[2];
	private Transform[] costSprite = new Transform[2];
	private Transform[] levelLabel = new Transform[2];

	private UILabel LvAttrLabel;
	private UILabel[] nextAttrLabel = new UILabel[6];

	/// <summary>
	/// Units from the open reply, in the same order as the drag objects' names. The list stays null
	/// until that reply arrives, which updateAllUI checks before drawing.
	/// </summary>
	private List<ArtifactUnit>	artifactNetlist = null;
	private List<GameObject>	dragGoList = null;
	private UICenterOnChild centerOnChild = null;
	private int currIndex = 0;
	private int lastIndex = 0;
	private int dragItemCount = 0;
	/// <summary>
	/// Set while an arrow-triggered slide runs and cleared by DelayRefreshPageAttr half a second
	/// later, so repeated clicks cannot start several moves at once.
	/// </summary>
	private bool isArrowBtnLocked;
	
	private BoxCollider		bgFrameBox;
	private DHTipsControl	tipsControl;
	
	private Transform 		fgSprite;
	
	/// <summary>
	/// Registers for network and close-all messages while enabled. OnDisable removes the same two
	/// handlers, so a disabled or destroyed window gets no further callbacks.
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
	/// Runs from the close button and from the close-all broadcast. It hides the tips control
	/// first, then asks the battle main panel to destroy this window.
	/// </summary>
	public void OnClosed()
	{
		Messenger.Broadcast("HideTipControl");
		
		DHBattleMainPanel.instance.DestroyArtifactWindow();
	}

	void Start()
	{
		MyLog("DHArtifactWindow...Start ()");

			// The lookups must finish before any reply is handled, since every draw method reads
			// the transforms cached here.
			findUsefulGameObjects();
		DHUtils.SetUIButtonMessageCB(this.gameObject, improveButton, "ImproveBtnHandle");
		DHUtils.SetButtonSoundName(improveButton, "click1");

		DHUtils.SetUIButtonMessageCB(this.gameObject, closeButton, "OnClosed");
		DHUtils.SetButtonSoundName(closeButton, "click1");

		// The left button is bound to OnRight, which steps to the previous index, and the right
		// button is bound to OnLeft, which steps to the next one.
		DHUtils.SetUIButtonMessageCB(this.gameObject, leftButton, "OnRight");
		DHUtils.SetUIButtonMessageCB(this.gameObject, rightButton, "OnLeft");

		StartCoroutine(sendWindowOpenMsg());
	}

	private void findUsefulGameObjects()
	{
		dragPanel = root.transform.Find("AnchorLeft/center/DragPanel");
		matPanel = root.transform.Find("AnchorRight/offset/MatPanel");
		
		fgSprite = matPanel.Find("fg");
		
		unlockPanel = root.transform.Find("AnchorRight/offset/AttrPanel/Attr/UnlockPanel");
		bottomLeftPanel = root.transform.Find("AnchorBottomLeft");
		nextAttrGrid = bottomLeftPanel.Find("NextAttrGrid");
		progressBar = bottomLeftPanel.Find("Progress Bar");
		nameGrid = root.transform.Find("AnchorRight/offset/AttrPanel/Attr/NameGrid");
		valueGrid = root.transform.Find("AnchorRight/offset/AttrPanel/Attr/ValueGrid");
		artifactName = root.transform.Find("AnchorRight/offset/AttrPanel/Attr/name");

		// Fills both slots of each per-material array from MatPanel0 and MatPanel1. LvLabel0 and
		// LvLabel1 are filled in the same loop.
		for(int i=0;i<2;i++)
		{
			matLabel[i] = matPanel.Find("MatPanel" + i + "/MatSlot/MatLabel");
			matIcon[i] = matPanel.Find("MatPanel" + i + "/MatSlot/MatIcon");
			matSlot[i] = matPanel.Find("MatPanel" + i + "/MatSlot");
			checkBoxs[i] = matPanel.Find("MatPanel" + i + "/checkbox");
			costLabel[i] = matPanel.Find("MatPanel" + i + "/CostLabel");
			costSprite[i] = matPanel.Find("MatPanel" + i + "/CostSprite");
			levelLabel[i] = root.transform.Find("AnchorBottomLeft/LvLabel" + i);
		}

		LvAttrLabel = bottomLeftPanel.Find("LvAttrLabel").GetComponent<UILabel>();

		Transform sprFrame = root.transform.Find("SpriteFrame");
		sprFrame.gameObject.AddComponent<DHArtifactBgFrameClick>();
		bgFrameBox = sprFrame.GetComponent<BoxCollider>();
		
		// showMatPanel fetches DHArtifactMatSlot from these two slots, so the components must be
		// added before the first redraw.
		matSlot[0].gameObject.AddComponent<DHArtifactMatSlot>();
		matSlot[1].gameObject.AddComponent<DHArtifactMatSlot>();
	}
	
	private void setCheckBoxsActive(int i, bool val)
	{
	}

	private void setCostLabelText(int i, int val)
	{
		costLabel[i].GetComponent<UILabel>().text = "" + val; 
	}

	/// <summary>
	/// Searches for TipsPanel by name each frame until it is found. After that, the background
	/// frame collider is enabled only while the tips panel is visible.
	/// </summary>
	private void HandleTipsPanel()
	{
		if (tipsControl == null)
		{
			GameObject tipsObj = GameObject.Find("TipsPanel");
			if (tipsObj != null)
			{
				tipsControl = tipsObj.GetComponent<DHTipsControl>();
			}
		}
		if (tipsControl != null && bgFrameBox != null)
		{
			if (tipsControl.panelIsHiden)
			{
				bgFrameBox.enabled = false;
			} 
			else
			{
				bgFrameBox.enabled = true;
			}
		}
	}	
	
	// Update is called once per frame
	void Update ()
	{
		HandleTipsPanel();
	}

	/// <summary>
	/// Waits 0.1 s, then sends an empty ArtifactBringUp as the open request and shows the
	/// half-waiting window, which the open reply closes.
	/// </summary>
	IEnumerator sendWindowOpenMsg()
	{
		yield return new WaitForSeconds(0.1f);
		
		MyLog("DHArtifactWindow, sendWindowOpenMsg!");
		ArtifactBringUp node = new ArtifactBringUp();

		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_REQ_OPEN_ARTIFACT_WINDOW, node);
		DHUtils.OpenHalfWaitingWindow(string.Empty);
	}

	private void showMatPanel()
	{
		ArtifactUnit unit = artifactNetlist[currIndex];

		// The material panel and upgrade button show only for an owned unit below maxLevel. Only
		// the first two materials are drawn, since there are two slots; each slot gets a
		// DHBaseItem wrapping a BagItemEx copy and the shared fg sprite.
		if(unit.isHas == 1 && unit.curLevel < unit.maxLevel) {
			matPanel.gameObject.SetActive(true);
			improveButton.SetActive(true);
			for(int i = 0; i < unit.item.Count; i++) {
				Item item = unit.item[i];
				if(i < 2) {
					fillMatPanelItem(i, item);

					DHBaseItem baseItem = new DHBaseItem();
					baseItem.m_bagItem = new BagItemEx(item.bagItem);
					DHArtifactMatSlot matSlot = this.matSlot[i].GetComponent<DHArtifactMatSlot>();

					if (matSlot.fg == null)
					{
						matSlot.fg = fgSprite.GetComponent<UISprite>();
					}
					
					matSlot.setItem(baseItem);
				}
			}
		}
		else {
			matPanel.gameObject.SetActive(false);
			improveButton.SetActive(false);
		}
	}

	private void fillMatPanelItem(int i, Item item)
	{
		UILabel matLabelText = this.matLabel[i].GetComponent<UILabel>();
		UISprite matIconSp = this.matIcon[i].GetComponent<UISprite>();
		
		// Turns the material id into a bag iconId by keeping its last six digits and multiplying
		// by 100. For example, 1490112 becomes 490112 and then 49011200. The same key names the
		// icon sprite.
		long id = (item.id % 1000000)*100;
		int matNum = GetPlayerMatCount(id);
		
		// When material is short, the owned/needed count is tinted red with NGUI colour markup and
		// the cost label shows the shortfall times the price. For example, need 10, own 7, price
		// 10 gives 30.
		if(matNum < item.num) {
			matLabelText.text = "[ff0000]"+matNum+"[-]/"+item.num;
			setCheckBoxsActive(i, true);
			setCostLabelText(i, (item.num - matNum)*item.price);
		}
		else {
			matLabelText.text = "[fce7b6]"+matNum+"[-]/"+item.num;
			setCheckBoxsActive(i, false);
		}
		matIconSp.spriteName = ""+id;
	}

	private void showCurrLevelAttrGrid()
	{
		ArtifactUnit unit = artifactNetlist[currIndex];
		// Owned units show current attributes, level progress and next-level text, while unowned
		// ones show the unlock panel instead. The name label is set in both cases.
		if(unit.isHas == 1) {
			nameGrid.gameObject.SetActive(true);
			valueGrid.gameObject.SetActive(true);
			bottomLeftPanel.gameObject.SetActive(true);
			unlockPanel.gameObject.SetActive(false);
			FillCurrLevelAttrGrid(unit.artifactAttrDes);
			FillNextLevelAttr(unit.artifNextActAttrDes, unit.curLevel, unit.maxLevel);
		}
		else {
			showUnlockTipPanel();
		}
		artifactName.GetComponent<UILabel>().text = unit.artifactName;
	}

	void updateAllUI()
	{
		// Nothing is drawn until the open reply has filled the list and the count.
		if(artifactNetlist == null || dragItemCount <= 0){
			return;
		}
		
		showCurrLevelAttrGrid();
		showMatPanel();
	}

	void showUnlockTipPanel()
	{
		nameGrid.gameObject.SetActive(false);
		valueGrid.gameObject.SetActive(false);
		bottomLeftPanel.gameObject.SetActive(false);
		unlockPanel.gameObject.SetActive(true);
		unlockPanel.FindChild("LabelCon").GetComponent<UILabel>().text = GetUnlockTip(artifactNetlist[currIndex].artifactCondition);
	}

	private void FillCurrLevelAttrGrid(string descText)
	{
		// Expects name:value pairs separated by '|', for example 'A:60|B:100', which gives the
		// rows A / +60 and B / +100. Entries without exactly one ':' are skipped, and null input
		// leaves the previous rows in place.
		if(descText == null) return;
		
		// Destroy is deferred to the end of the frame, so the loops over childCount visit every
		// old child while new ones are added.
		clearAllChild(nameGrid);
		clearAllChild(valueGrid);
		
		string[] attArr = descText.Split('|');

		for(int i=0; i< attArr.Length; i++){
			string[] oneAttDes = (attArr[i]).Split(':');
			if(oneAttDes.Length == 2){
				string name = oneAttDes[0];
				string val = oneAttDes[1];
				
				GameObject go = Instantiate(labelItem1Prefab) as GameObject;
				go.name = "attr";
				go.transform.parent = nameGrid.transform;
				go.transform.localPosition = labelItem1Prefab.transform.localPosition;
				go.transform.localScale = labelItem1Prefab.transform.localScale;
				
				UILabel label = go.GetComponent<UILabel>();
				label.text = name; 
				
				go = Instantiate(labelItem2Prefab) as GameObject;
				go.name = "val";
				go.transform.parent = valueGrid.transform;
				go.transform.localPosition = labelItem2Prefab.transform.localPosition;
				go.transform.localScale = labelItem2Prefab.transform.localScale;
				
				label = go.GetComponent<UILabel>();
				label.text = "+" + val;
			}
		}
		nameGrid.GetComponent<UIGrid>().repositionNow = true;
		valueGrid.GetComponent<UIGrid>().repositionNow = true;
	}

	public void FillNextLevelAttr(string descText, int curLevel, int maxLevel)
	{
		// For example, curLevel 98 and maxLevel 100 give 'LV.98', '98/100' and a slider value of
		// 0.98, with maxLevel also used as the step count.
		levelLabel[0].GetComponent<UILabel>().text = "LV." + curLevel;
		levelLabel[1].GetComponent<UILabel>().text = curLevel + "/" + maxLevel;
		progressBar.GetComponent<UISlider>().numberOfSteps = maxLevel;
		progressBar.GetComponent<UISlider>().sliderValue = (float)curLevel/(float)maxLevel;

		if(curLevel < maxLevel) {
			LvAttrLabel.text = Localization.GetValue("ARTIFACT_SHENGJI_SHUXING");
		} 
		else {
			LvAttrLabel.text = Localization.GetValue("ARTIFACT_MANJI");
		}

		// The six next-level labels are created once, when the grid has fewer than six children,
		// and are reused on later calls through nextAttrLabel.
		if(nextAttrGrid.childCount < 6) {
			for(int i=0; i<6; i++) {
				GameObject go = Instantiate(labelItem2Prefab) as GameObject;
				go.name = "attr" + i;
				go.transform.parent = nextAttrGrid.transform;
				go.transform.localPosition = labelItem1Prefab.transform.localPosition;
				go.transform.localScale = labelItem1Prefab.transform.localScale;
				
				nextAttrLabel[i] = go.GetComponent<UILabel>();
			}
			nextAttrGrid.GetComponent<UIGrid>().repositionNow = true;
		}

		// Blanks all six labels first so that a unit with fewer entries shows no leftover text.
		// Input of length one or less leaves them all blank.
		for(int i=0;i<6;i++){
			nextAttrLabel[i].text = " ";
		}

		if(descText!=null && descText.Length > 1){
			string[] attArr = descText.Split('|');
			for(int i=0; i< attArr.Length; i++){
				string[] oneAttDes = (attArr[i]).Split(':');
				if(oneAttDes.Length == 2){
					nextAttrLabel[i].text = oneAttDes[0] + " +" + oneAttDes[1];
				}
			}
		}
	}

	public void CreateDragContents()
	{
		MyLog("CreateDragContents, dragItemCount=" + dragItemCount);

		if(dragPanel == null){
			dragPanel = root.transform.Find("AnchorLeft/center/DragPanel");
		}

		// Returns early when the panel already has children, so a repeated open reply does not
		// build a second set.
		if(dragPanel.childCount > 0){
			MyLog("dragPanel.childCount > 0 !!!");
			return;
		}

		dragGoList = new List<GameObject>();
		
		for(int i=0; i<dragItemCount; i++)
		{
			GameObject obj = null;

			// Loads the prefab named by artifact_model; a unit whose prefab is missing gets no
			// drag object. Each object is named by its list index, which RefreshPageAttr parses
			// back into currIndex.
			GameObject go = Resources.Load("effect/universally/gouyu/" + artifactNetlist[i].artifact_model) as GameObject;  
			if(go != null)
			{
				obj = Instantiate(go) as GameObject;
				obj.name = i.ToString();
				obj.transform.parent = dragPanel.transform;
				obj.transform.localPosition = Vector3.zero;
				obj.transform.localScale = Vector3.one;
				
				dragGoList.Add(obj);
			}
		}	

		UIGrid grid = dragPanel.GetComponent<UIGrid>();
		// Cell width is half the camera view width, which is the same distance RecenterConst moves
		// the panel per arrow click.
		grid.cellWidth = DHUtils.GetCurCamaraFiewWidth(this.gameObject) * 0.5f;
		grid.repositionNow = true;
		
		centerOnChild = dragPanel.GetComponent<UICenterOnChild>();
		// Every finished centring, whether from dragging or from RecenterCurrObj, reports to
		// RefreshPageAttr.
		centerOnChild.onFinished = RefreshPageAttr;
		
		StartCoroutine(RecenterCurrObj());
	}
	
	IEnumerator RecenterCurrObj()
	{
		// Waits one frame so the grid has repositioned before the starting object is centred.
		yield return null;
		
		centerOnChild.RecenterConst(dragGoList[currIndex]);
	}
	
	IEnumerator DelayRefreshPageAttr()
	{
		yield return new WaitForSeconds(0.5f);
		isArrowBtnLocked = false;
		RefreshPageAttr();
	}

	private void setArrowButtonActive(bool left, bool right)
	{
		leftButton.SetActive(left);
		rightButton.SetActive(right);
	}
	
	void clearAllChild(Transform go)
	{
		for(int i=0; i<go.childCount; i++){
			Destroy(go.GetChild(i).gameObject);
		}
	}

	void RefreshPageAttr()
	{
		// Arrow rules: the last index shows only the left arrow (a single unit counts too, since
		// 0+1 >= 1), index 0 shows only the right arrow, and any other index shows both.
		if(centerOnChild.centeredObject == null) {
			return;
		}
		// lastIndex takes the old value first so the comparison below can detect a page change.
		lastIndex = currIndex;
		currIndex = int.Parse(centerOnChild.centeredObject.name);

		if(currIndex+1 >= dragItemCount) {
			setArrowButtonActive(true, false);
		}
		else if(currIndex <= 0) {
			setArrowButtonActive(false, true);
		}
		else {
			setArrowButtonActive(true, true);
		}

		if(lastIndex != currIndex) {
			MyLog("RefreshPageAttr, currIndex=" + currIndex);
			lastIndex = currIndex;
			updateAllUI();
		}
	}

	public void RecenterConst(GameObject newCenterObj, int direction)
	{
		// Moves the panel by one cell, which is half the camera width times direction: -1 slides
		// to the next unit and 1 to the previous one. centeredObject is set first so that
		// RefreshPageAttr reads the target index after the 0.5 s delay.
		float delta = DHUtils.GetCurCamaraFiewWidth(this.gameObject) * 0.5f * direction;
		centerOnChild.centeredObject = newCenterObj;
		Vector3 pos = new Vector3(dragPanel.localPosition.x+delta, dragPanel.localPosition.y, dragPanel.localPosition.z);			
		SpringPanel.Begin(dragPanel.gameObject, pos, 8f);
		
		StartCoroutine(DelayRefreshPageAttr());
	}

	void OnLeft()
	{
		MyLog("OnLeft");
		// Steps forward unless this is already the last unit or a slide is still running. This is
		// also the method named for the unlock query window.
		if(currIndex + 1 < dragItemCount && !isArrowBtnLocked){
			isArrowBtnLocked = true;
			RecenterConst(dragGoList[currIndex + 1], -1);
		}
	}
	
	void OnRight()
	{
		MyLog("OnRight");
		if(currIndex > 0  && !isArrowBtnLocked){
			isArrowBtnLocked = true;
			RecenterConst(dragGoList[currIndex - 1], 1);
		}
	}

	public void ImproveBtnHandle()
	{
		MyLog("ImproveBtnHandle clicked!");
		
		ArtifactUnit unit = artifactNetlist[currIndex];

		if(unit.curLevel >= unit.maxLevel)
		{
			DHUtils.OpenCommonDialog(Localization.GetValue("ARTIFACT_MAX_LEVEL_TIP"));
			return;
		}

		// An upgrade needs exactly two material entries; any other count returns without a
		// message.
		if(unit.item.Count != 2)
		{
			return;
		}

		int reqLv0 = unit.item[0].num;
		int myLv0 = GetPlayerMatCount((unit.item[0].id%1000000)*100);
		int price0 = unit.item[0].price;
	
		int reqLv1 = unit.item[1].num;
		int myLv1 = GetPlayerMatCount((unit.item[1].id%1000000)*100);
		int price1 = unit.item[1].price;

		bool price0enough = false;
		bool price1enough = false;

		// price0enough and price1enough are false, so a shortfall in either material shows that
		// material's name with the not-enough tip and returns.
		if(myLv0 < reqLv0 && !price0enough)
		{
			DHUtils.OpenCommonDialog(unit.item[0].itemName + Localization.GetValue("ARTIFACT_NOT_ENOUGH_TIP"));
			return;
		}
		if(myLv1 < reqLv1 && !price1enough)
		{
			DHUtils.OpenCommonDialog(unit.item[1].itemName + Localization.GetValue("ARTIFACT_NOT_ENOUGH_TIP"));
			return;
		}
		// When both materials are covered, sends the upgrade with flag 0 and shows the waiting
		// window until the reply arrives.
		if(myLv0 >= reqLv0 && myLv1 >= reqLv1)
		{
			ImproveAtrifact(0);
			DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
			return;
		}
		else
		{
			// Sums shortfall times price for each short material. For example, short 3 at price 10
			// and short 2 at price 20 gives 70. Flag 1 is sent only when OpenGoldNotEnoughTip
			// returns false.
			int deltaNum0 = (reqLv0-myLv0);
			int deltaNum1 = (reqLv1-myLv1);
			long cost = 0;
			if(deltaNum0 > 0)
			{
				cost += deltaNum0 * price0;
			}
			if(deltaNum1 > 0)
			{
				cost += deltaNum1 * price1;
			}
			
			if(DHBagUtils.OpenGoldNotEnoughTip(cost, 1) == false)
			{
				ImproveAtrifact(1);
				DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"));
			}
		}
	}
	
	private void ImproveAtrifact(int flag)
	{
		MyLog("ImproveAtrifact, SendNetworkMsg...");
		
		ArtifactBringUp node = new ArtifactBringUp();
		// The request carries the current unit's artifactType and the flag passed in by
		// ImproveBtnHandle.
		node.artifacType = artifactNetlist[currIndex].artifactType;
		node.flag = flag;
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_REQ_IMPROVE_ARTIFACT, node);
	}

	/// <summary>
	/// Sums amount over every bag item whose iconId equals id, so stacks split across slots add up.
	/// No match gives 0.
	/// </summary>
	int GetPlayerMatCount(long id)
	{
		int totalCount = 0;
		BagItem item = null;

		for(int i=0; i<DHMain.playerFunction.mBagItemList.Count; i++) 
		{
			item = DHMain.playerFunction.mBagItemList[i];
			if(item.iconId == id)
			{
				totalCount += item.amount;
			}
		}
		
		return totalCount;
	}

	/// <summary>
	/// Parses conditions such as '1,30|2,Q': type 1 sets the level text '30' and type 2 sets the
	/// quest name 'Q'. The tip also names the previous unit, so index 0 or null input returns an
	/// empty string, and a missing type leaves its argument null.
	/// </summary>
	string GetUnlockTip(string cfgText)
	{
		string tip = string.Empty;

		if(cfgText != null)
		{
			string levelCond = null;
			string questName = null;
			string[] condArr = cfgText.Split('|');
			for(int i=0; i<condArr.Length; i++){
				string[] oneCondInfo = (condArr[i]).Split(',');
				if(oneCondInfo[0].Equals("1")){
					levelCond = oneCondInfo[1];
				}
				else if(oneCondInfo[0].Equals("2")){
					questName = oneCondInfo[1];
				}
			}
			if(currIndex > 0){
				tip = string.Format(Localization.GetValue("ARTIFACT_UNLOCK_CONDITION_TIP"),
				                    levelCond, artifactNetlist[currIndex-1].artifactName, questName);
			}
		}
		return tip;
	}

	/// <summary>
	/// Picks the last index of the leading run of owned units: for example, isHas 1,1,0,1 gives 1,
	/// while an unowned first unit or an empty list gives 0.
	/// </summary>
	private void SetDefaultDragIndex()
	{
		int defautIndex = 0;
		for(int i=0; i<artifactNetlist.Count; i++){
			if(artifactNetlist[i].isHas == 1){
				defautIndex = i;
			}
			else{
				break;
			}
		}
		currIndex = defautIndex;
		lastIndex = defautIndex;
	}
	
	private void NetworkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD pdtIdValue = (MsgNode.E_CMD)node.msgType;
		MyLog("DHArtifactWindow, cmd=" + pdtIdValue);
		switch(pdtIdValue)
		{
		case MsgNode.E_CMD.E_LC_MSG_REQ_OPEN_ARTIFACT_WINDOW:
			{
				DHUtils.CloseHalfWaitingWindow();
				PlayerArtifact playerArtif = new PlayerArtifact();
				DHAppManager.ProtoBufDeserialize(playerArtif, node.msg);
				artifactNetlist = playerArtif.artifactUnit;
				// dragItemCount follows the list size. The index is chosen before the drag objects
				// are built, because RecenterCurrObj centres dragGoList[currIndex].
				dragItemCount = artifactNetlist.Count;
				
				printDebugInfo();
				
				SetDefaultDragIndex();
				CreateDragContents();
				updateAllUI();
			}
			break;
		case MsgNode.E_CMD.E_LC_MSG_REQ_IMPROVE_ARTIFACT:
			{
				DHUtils.CloseHalfWaitingWindow();
				
				ArtifactResponse artifResponse = new ArtifactResponse();
				DHAppManager.ProtoBufDeserialize(artifResponse, node.msg);
				// A null msg means success: the new unit replaces the current one, and bag and
				// player data update before the redraw. Otherwise the server's message is shown.
				if(artifResponse.msg == null) {
					artifactNetlist[currIndex] = artifResponse.artifactUnit;
					DHMain.playerFunction.BagListUpdate(artifResponse.bag);
					DHMain.playerFunction.UpdatePlayerData(artifResponse.player);
					updateAllUI();
				}
				else {
					DHUtils.OpenCommonDialog(artifResponse.msg.msg);
				}
			}
			break;
		case MsgNode.E_CMD.E_LC_MSG_RSP_TELL_ARTIFACT_UNLOCK:
			{
				// Replaces the unit with the same artifactType and opens a query window pointing
				// at OnLeft. No redraw happens in this case.
				ArtifactUnit artifUnit = new ArtifactUnit();
				DHAppManager.ProtoBufDeserialize(artifUnit, node.msg);

				for(int i=0; i<artifactNetlist.Count; i++){
					if(artifactNetlist[i].artifactType == artifUnit.artifactType){
						artifactNetlist[i] = artifUnit;
						DHUtils.OpenQueryWindow(this.gameObject, "OnLeft", string.Empty, artifUnit.artifactName + Localization.GetValue("ARTIFACT_UNLOCK_TIP"), true);
						break;
					}
				}
			}
			break;
		}
	}	

	private void printDebugInfo()
	{
		if(!DHArtifactUtil.isLog){
			return;
		}

		MyLog("dragItemCount = " + dragItemCount);

		for(int i = 0; i < artifactNetlist.Count; i++)
		{
			MyLog(i+", artifactName = " + artifactNetlist[i].artifactName);
			MyLog(i+", artifactType = " + artifactNetlist[i].artifactType);
			MyLog(i+", artifactAttrDes = " + artifactNetlist[i].artifactAttrDes);
			MyLog(i+", artifNextActAttrDes = " + artifactNetlist[i].artifNextActAttrDes);
			MyLog(i+", curLevel = " + artifactNetlist[i].curLevel);
			MyLog(i+", maxLevel = " + artifactNetlist[i].maxLevel);
			for(int j = 0; j < artifactNetlist[i].item.Count; j++)
			{
				Item item = artifactNetlist[i].item[j];
				MyLog(j+", item.id = " + item.id);
				MyLog(j+", item.itemName = " + item.itemName);
				MyLog(j+", item.num = " + item.num);
				MyLog(j+", item.price = " + item.price);
			}
		}
	}
	
	private void MyLog(string info)
	{
		if(DHArtifactUtil.isLog){
			Debug.Log(info);
		}
	}

	/// <summary>
	/// After two seconds, builds four local units (two owned, two locked) and runs the same build
	/// and draw calls as the open reply. SetDefaultDragIndex is not called, so currIndex keeps its
	/// value.
	/// </summary>
	private IEnumerator test000()
	{
		yield return new WaitForSeconds(2f);
		DHUtils.OpenCommonDialog("test000()!!!");
		dragItemCount = 4;
		artifactNetlist = new List<ArtifactUnit>();
		int i = 0;
		while(i < dragItemCount){
			ArtifactUnit data = new ArtifactUnit();
			if(i==0){
				data.isHas = 1;
				data.artifactAttrDes = "力量:60|防御:100|护甲:50|体能:60";
				data.artifNextActAttrDes = "力量:61|防御:101|护甲:51|体能:61";
				data.curLevel = 98;
				data.maxLevel = 100;
				Item item = new Item();
				item.id = 1490112;
				item.num = 10;
				item.price = 10;
				data.item.Add(item);
				item = new Item();
				item.id = 1490122;
				item.num = 20;
				item.price = 20;
				data.item.Add(item);
			}
			else if(i==1){
				data.isHas = 1;
				data.curLevel = 100;
				data.maxLevel = 100;
			}
			else{
				data.isHas = 0;
				data.artifactCondition = i + ", 534534534534fsdfsdfsdfs";
			}
			data.artifact_model = 34021041 + i;
			artifactNetlist.Add(data);
			i++;
		}
		
		CreateDragContents();
		updateAllUI();
	}
}
