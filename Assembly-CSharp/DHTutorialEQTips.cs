/*
 * Guides the player, one equipment part at a time, to equip a part they hold only in the bag.
 * checkTheCurrentPart walks parts 2 to 8, marks parts already worn as done in PlayerPrefs, and
 * puts the first unworn part found in the bag into the static currentShowPart. While a part is
 * picked, Update starts the step that suits the screen: an arrow on the bag button in the town
 * hall, beside the character panel in a non-PK battle, or on the item's slot when the character
 * bag window is open. Only finishing TipsEqClick records a part, and once all seven are recorded
 * the component destroys itself.
 */
using UnityEngine;

/// <summary>
/// 装备TIPS
/// 出现概率: (玩家拥有的装备部位非全部=> 部位存在&&失去部位拥有=>部位不存在&&背包拥有  &&城镇pve)
/// TIPS id 编号规则 2头 3肩 4胸 5护腕 6腿 7手 8脚
/// </summary>
public class DHTutorialEQTips : MonoBehaviour
{
	public bool m_isEnd = false;

    public CommonTipStep currentTip = null;

    /// <summary>
    /// This is static, so the picked part outlives the component. A value of 0 means there is
    /// nothing to show, and Update stops before choosing a step.
    /// </summary>
    public static int currentShowPart=0;
    private DHBattleHallUI mUis = null;
    static DHTutorialEQTips mSelf = null;
    static public DHTutorialEQTips Self
    {
        get
        {
            return mSelf;
        }
    }
    static int getTipCount(int pType)
    {
        // Each part has its own key, for example _Prefix + "EQ5" for part 5. An unset key reads as
        // 0, meaning the part is not yet handled.
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "EQ" + pType);
    }
    static void setTipCount(int pType, int value)
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "EQ" + pType, value);
    }

	private DHBattleHallUI uis
	{
		get
		{
			// The lookup is lazy and cached. Unity's null check makes it search again while the
			// hall UI is missing or destroyed.
			if (mUis == null)
			{
				mUis=FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
			}
			return mUis;
		}
	}

    public static void testReset()
    {
        for (int i = 2; i <= 8; i++)
        {
			setTipCount(i, 0);
        }
    }
    // Use this for initialization
	void Start ()
    {
        mSelf = this;
        if (uis != null)
        {
        }
	}

    void OnDestroy()
    {
        mSelf = null;
    }
    void OnEnable()
    {
        Messenger.AddListener("DELEGATE_NAME_PLAYER_UPDATE_BAG", onBagUpdated);
        Messenger.MarkAsPermanent("DELEGATE_NAME_PLAYER_UPDATE_BAG");
    }
    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_PLAYER_UPDATE_BAG", onBagUpdated);
    }

    void onBagUpdated()
    {
        // A bag change re-picks the part only when no step is running, so an open TipsEqClick
        // keeps pointing at the part it was built for.
        if (currentTip == null)
        {
            checkTheCurrentPart();
        }
    }
	// Update is called once per frame
	void Update ()
    {
        //确认是否结束
        if (m_isEnd)
        {
            if (currentTip != null)
            {
                currentTip.exit();
            }
            currentTip = null;
            DestroyImmediate(this);
            return;
        }
        if (currentShowPart <= 0)
        {
            return;
        }
        //1、继续当前tips
        if ( currentTip != null && !currentTip.isEnd())
        {
            currentTip.running();
        }
        else
        {
            //当前环节已经完成
            currentTip = null;
			if (DHMain.m_isTranslation)//屏蔽切场景的时候
			{
				return;
			}
            //查看是否需要新的环节出现

            //以下遍历可能的触发条件
            //在城镇场景
            //装备界面在强化界面
            if ( HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER
                && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                currentTip = new TipsEqClick();
                currentTip.enter();
            }
            else if ( HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHARACTER
                && !DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
            {
                if (CommonTipStep.isFoldBtnEmpty
				    && DHMain.currentSceneType == DHSceneType.eTown
                    && uis.foldBtn.gameObject.activeInHierarchy
                    && uis.foldBtn.isChecked)
                {
                    // Nothing starts if the character window is current while the bag window is
                    // hidden, or if another window is current while the bag window is shown.
                    currentTip = new TipsHall();
                    currentTip.enter();
                }
                else if (CommonTipStep.isFoldBtnEmpty
				    && DHMain.currentSceneType== DHSceneType.eBattle
					&& !DHMain.isPkMode)
                {
                    currentTip = new TipsBattle();
                    currentTip.enter();        
                }
            }
        }        

	}

    public static bool checkIfEnd()
    {
        // The part is re-picked first, which also marks worn parts done. A player already wearing
        // all seven parts therefore gets true without seeing a tip.
        checkTheCurrentPart();
        return checkIfAllOver();
    }
    public static bool checkIfAllOver()
    {
        // Returns true only when every one of the seven parts has a nonzero count.
        for (int i = 2; i <= 8; i++)
        {
            //记录的装备从没出现过
            if (getTipCount(i) == 0)
            {
                return false;
            }   
        }
        return true;
    }

    public static void checkTheCurrentPart()
    {
        // Example: if part 2 is worn and part 3 is only in the bag, part 2 gets count 1 and
        // currentShowPart becomes 3, and parts 4 to 8 are not examined. A part that is neither
        // worn nor in the bag stays at 0 and is passed over.
        for (int i = 2; i <= 8; i++)
        {
            //记录的装备从没出现过
            if (getTipCount(i) == 0)
            {
                //玩家身上有装备
                if (DHMain.playerFunction.EquipListFindItemByPart(i) != null)
                {
                    setTipCount(i, 1); 
                }
                else if (DHMain.playerFunction.GetEquipAtBagWithPart(i) != null)
                {
                    currentShowPart = i;
                    return;
                }
            }
        }
        currentShowPart = 0;
    }

    #region tips的具体事情
    
    /// <summary>
    /// This step puts the arrow on the hall's bag button. Its exit records nothing, so it can
    /// appear again whenever Update's conditions hold.
    /// </summary>
    class TipsHall : CommonTipStep
    {
        private DHBattleHallUI uis;
        private GameObject tip;
        private GameObject tipTarget;
        public override bool isEnd()
		{
			return m_isEnd;
		}
		public override void enter()
		{
			uis=FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
			tipTarget = uis.bagBtn.gameObject;

			DHTutorialBase.CreateArrowObjAt(uis.transform, DHTutorialBase.TutorialArrowType.top,"Task_Tutorial_equip_Tips_hall", out tip);
			ResetTipPos();

			CommonTipStep.isFoldBtnEmpty = false;
		}

        void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y, -10f);
            }
        }
		/// <summary>
		/// The step ends when the side panel is hidden or folded, or when the character bag window
		/// opens, which lets Update move on to TipsEqClick. Otherwise the arrow keeps following the
		/// button.
		/// </summary>
		public override void running()
		{
			if (uis == null)
			{
				return;
			}
			//如果侧边栏收起，终止
            if (!uis.foldBtn.gameObject.activeInHierarchy || !uis.foldBtn.isChecked)
			{
				m_isEnd = true;
			    
				exit();
			}
			//如果装备界面弹出，终止
			else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER
                && DHBattleMainPanel.instance.bagWindow.activeInHierarchy)
			{
				m_isEnd = true;
				exit();
			}
			else if (tip != null)
			{
				ResetTipPos();
			}
		}

		public override void exit()
		{
            CommonTipStep.isFoldBtnEmpty = true;
            
			if (tip != null)
			{
				GameObject.DestroyImmediate(tip.gameObject);
			}
		}
		public override void next()
		{
			
		}
		public override void reset()
		{

		}
    }

    class TipsBattle : CommonTipStep
    {
        private DHCharPanel uis;
        private GameObject tip;
        private GameObject tipTarget;
        public override bool isEnd()
        {
            return m_isEnd;
        }
        public override void enter()
        {
            uis = DHCharPanel.Self;
            tipTarget = uis.gameObject;

            DHTutorialBase.CreateArrowObjAt(uis.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_equip_Tips_hall", out tip);
            ResetTipPos();

            CommonTipStep.isFoldBtnEmpty = false;
        }

        /// <summary>
        /// Each call snaps to the panel's world x and y first and only then adds 50 and 25 in local
        /// units, so the offset does not build up across frames.
        /// </summary>
        void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
				tip.transform.localPosition = new Vector3(tip.transform.localPosition.x + 50, tip.transform.localPosition.y + 25, tip.transform.localPosition.z);
            }
        }
        public override void running()
        {
            if (uis == null)
            {
                return;
            }

			// The step ends when the scene is no longer a battle or when the character bag window
			// is open.
			if(DHMain.currentSceneType != DHSceneType.eBattle
				|| (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER
				&& DHBattleMainPanel.instance.bagWindow.activeInHierarchy ))
            {
                m_isEnd = true;
                exit();
            }
			else if (tip != null)
			{
                ResetTipPos();
			}
        }

        public override void exit()
        {
            CommonTipStep.isFoldBtnEmpty = true;
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }
        public override void next()
        {

        }
        public override void reset()
        {

        }
    }


    class TipsEqClick : CommonTipStep
    {
        private GameObject tip;
        private DHUIBagSlot slot;
        private bool m_isActive = false;

        public override bool isEnd()
        {
            return m_isEnd;
        }
        public override void enter()
        {
            // If the part is gone from the bag or no bag panel exists, enter returns with slot
            // null, and running then returns at once.
            Cmd.BagItem item = DHMain.playerFunction.GetEquipAtBagWithPart(currentShowPart);
            if (item == null)
            {
                return;
            }
            DHUIBagPanel uis = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (uis == null)
            {
                return;
            }
            int page = 0;
            // The bag switches to the page holding the item before the arrow is positioned on its
            // slot.
            slot = uis.GetSlotOfBagItem(item, out page);
            uis.SetCurrentPage(page);

            //添加上tips
            DHTutorialBase.CreateArrowObjAt(uis.transform.parent, DHTutorialBase.TutorialArrowType.bottom, "Task_Tutorial_equip_Tips_eq", out tip);
            ResetTipPos();
        }

        void ResetTipPos()
        {
            if (tip != null && slot!=null)
            {
                tip.transform.position = new Vector3(slot.transform.position.x, slot.transform.position.y, tip.transform.position.z);
            }
        }
        //背包界面弹出
        //等待点击  点击，等固定时间 enter。物品没了
        public override void running()
        {
            if (slot == null)
            {
                return;
            }
            //装备界面没了,或者没有对应的itemUi，立刻消隐
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHARACTER
                || !DHBattleMainPanel.instance.bagWindow.activeInHierarchy
                ||!slot.gameObject.activeInHierarchy)
            {
                // Closing the character window, hiding the bag window or the slot becoming
                // inactive all finish this part.
                next();
                return;
            }
            else
            {
                //如果点击过一次，延时出现
                if (UICamera.touchCount > 0)
                {
                    // While any touch is down the arrow stays hidden, and m_isActive records that
                    // it was hidden.
                    tip.SetActive(false);
                    m_isActive = true;
                    return;
                }
                else
                {
                    //一旦出现点击，等下次手指离开屏幕
                    if (!m_isActive)
                    {
                        if (tip != null && slot != null)
                        {
                            ResetTipPos();
                        }
                        return;
                    }
                    else
                    {
                        // The arrow reappears at its old position once touches end, and
                        // ResetTipPos moves it again from the next frame on.
                        if (UICamera.touchCount == 0)
                        {
                            tip.SetActive(true);
                            m_isActive = false;
                        }
                    }
                }
            }
        }

        public override void exit()
        {
            if (tip != null)
            {
                GameObject.DestroyImmediate(tip.gameObject);
            }
        }
        public override void next()
        {
            m_isEnd = true;
            exit();
            // The part is saved before currentShowPart is cleared, because the key is built from
            // it. checkIfAllOver then counts this part as done, and if every part is done the
            // owner's m_isEnd makes Update destroy the component. Otherwise clearing currentTip
            // and re-picking lets Update start a step for the next part.
            DHTutorialEQTips.setTipCount(DHTutorialEQTips.currentShowPart, 1);
            DHTutorialEQTips.currentShowPart = 0;
            DHTutorialEQTips.Self.m_isEnd = DHTutorialEQTips.checkIfAllOver();
            DHTutorialEQTips.Self.currentTip = null;
            DHTutorialEQTips.checkTheCurrentPart();
        }
        public override void reset()
        {

        }
    }

    #endregion
}
