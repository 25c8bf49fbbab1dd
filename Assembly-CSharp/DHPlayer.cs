using System;
using System.Collections.Generic;
using UnityEngine;
using DHScripts;
using Cmd;

/// <summary>
/// The local player's character (DHMain.player's script, DHMain.playerFunction). Besides being a
/// fighter it holds what the server tells about the player: level, experience, money, action
/// points, guild, the bag, the storage and the worn equipment, kept as Player and bag updates
/// arrive. It also steers the camera and the scene blocks of a battle.
/// </summary>
public class DHPlayer : DHCharacter
{
    public enum ItemStorageType
    {
        BAG = 1,
        EQ = 3,
    }

    public static DHPlayer mSelf;
    public static int mStaDefaultMinAttack;
    public static int mStaDefaultMaxAttack;

    #region player data
    public int m_currExp;
    public int m_nextExp;
    public long mGold;
    public int mMoney;
    public long mBoundMoney;
    public int mStone;
    public int mfriendShip;
    public int mLastUpdateMoney;
    public long mLastUpdateGold;
    public int mBagCapacity;
    public int mStorageCapacity;
    public RewardCounter mRewardCounter = new RewardCounter();
    public List<BagItemEx> mBagItemList = new List<BagItemEx>();
    public List<BagItemEx> mStorageItemList = new List<BagItemEx>();
    public List<BagItemEx> mEquipmentList = new List<BagItemEx>();
    private GuildInfo mGuildInfo;

    public int CurrAcPoint { get; set; }
    public int MaxAcPoint { get; set; }
    public int LivenessPoint { get; set; }
    public int SkillRemainUpNum { get; set; }
    public int RankGuild { get; set; }
    public int m_rebornCount;
    public bool needSendMsgGetFriendShip;
    #endregion

    #region battle, task and camera
    public Vector2 m_localHitDamagePlayer;
    public Vector2 m_localHitDamageEnemy;
    public Vector2 m_localHitDamageBoss;
    public Vector2 m_localHitDamageNpc;
    public Vector2 m_localHitDamageNpcProtect;
    public Vector3 m_localHitDamageOther;

    public DHNpc m_followNPC;
    public int m_taskTargetCid;
    public int m_taskTargetScene;
    public DHTaskManager.DHTaskKind m_autoNaviTaskType;
    private bool mIsTaskNavi;
    private Vector3 mTalkNaviPos;
    private long mTalkNaviCid;

    public GameObject m_GoBtn;
    public UISprite m_GoSprite;
    private bool mGoBtnHidden;

    public Vector3 sceneOrigin;
    private int mTotalBlock = -1;
    private int mOpendSceneBlock;
    private bool mIsBlockClear;
    private Vector3 mBlockTriggerSize = new Vector3(10f, 0f, 0f);
    private Rect mValidSceneBound = new Rect(-1000f, -1000f, 2000f, 2000f);

    public int m_camCtrlRefCnt;
    private Transform mCamTarget;
    private bool mCameraLocked;
    private float mCameraLockX;
    private Vector3 mCameraOffset = new Vector3(0f, 6f, -12f);
    private bool mWinOrLostShowing;
    private DHBattleHitPanel mHitPanel;
    public Transform mBufferPanel;
    #endregion

    public DHPlayer()
    {
        camp = DH_CHAR_CAMP.kCampPlayer;
        type = DH_CHAR_TYPE.kTypePlayer;
    }

    void Awake()
    {
        mSelf = this;
        // The local player lives across scene loads (the login window destroys a left-over one).
        DontDestroyOnLoad(gameObject);
        Init();
    }

    void Update()
    {
        Updates();
    }

    public override void LateUpdate()
    {
        base.LateUpdate();
        Camera cam = Camera.main;
        if (cam == null || m_camCtrlRefCnt > 0)
        {
            return;
        }
        Transform target = (mCamTarget != null) ? mCamTarget : T_transform;
        Vector3 pos = target.position + mCameraOffset;
        if (mCameraLocked)
        {
            pos.x = mCameraLockX;
        }
        cam.transform.position = pos;
    }

    #region static accessors
    public static long Cid()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.cid : 0;
    }

    public static int GetLvEx()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.lv : 0;
    }

    public static long GetGoldAmount()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.mGold : 0;
    }

    public static long GetCrystalAmount()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.mMoney : 0;
    }

    public static long GetBoundCrystalAmount()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.mBoundMoney : 0;
    }

    public static int GetStoneAmount()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.mStone : 0;
    }

    public static int GetFriendShipAmount()
    {
        return DHMain.playerFunction != null ? DHMain.playerFunction.mfriendShip : 0;
    }

    public static bool HasGuild()
    {
        return DHMain.playerFunction != null && DHMain.playerFunction.mGuildInfo != null
            && DHMain.playerFunction.mGuildInfo.guildId > 0;
    }

    public static int GuildPid()
    {
        return HasGuild() ? DHMain.playerFunction.mGuildInfo.pid : 0;
    }

    /// <summary>
    /// The potions in the bag with the most of them, which the potion button uses.
    /// </summary>
    private static BagItemEx BiggestPotion()
    {
        BagItemEx best = null;
        if (DHMain.playerFunction == null)
        {
            return null;
        }
        foreach (BagItemEx item in DHMain.playerFunction.mBagItemList)
        {
            if (DHBagUtils.IsPotion(item) && item.amount > 0 && (best == null || item.itemLv > best.itemLv))
            {
                best = item;
            }
        }
        return best;
    }

    public static bool HavePotion()
    {
        return BiggestPotion() != null;
    }

    public static int GetBigestPotionAmount()
    {
        BagItemEx potion = BiggestPotion();
        return potion != null ? potion.amount : 0;
    }

    public static string GetBigestPotionSpriteName()
    {
        BagItemEx potion = BiggestPotion();
        return potion != null ? potion.iconId.ToString() : string.Empty;
    }
    #endregion

    #region player data updates
    public GuildInfo GuildInfo
    {
        get { return mGuildInfo; }
        set { mGuildInfo = value; }
    }

    public string GuildName
    {
        get { return mGuildInfo != null ? mGuildInfo.guildName : string.Empty; }
        set
        {
            if (mGuildInfo != null)
            {
                mGuildInfo.guildName = value;
            }
        }
    }

    /// <summary>
    /// A Player record from the server: identity, level and experience, money, action points,
    /// guild, worn equipment and the combat attributes. The money before the update is kept, so a
    /// handler can show what was gained. While the first battle's lent look is on
    /// (DHTutorial01.isChangedPlayer), a record leaves the lent pieces, skills and attack count in place.
    /// </summary>
    public void UpdatePlayerData(Player player)
    {
        if (player == null)
        {
            return;
        }
        mLastUpdateMoney = mMoney;
        mLastUpdateGold = mGold;

        if (player.cid != 0)
        {
            cid = player.cid;
        }
        if (player.pid != 0)
        {
            pid = player.pid;
        }
        if (!string.IsNullOrEmpty(player.name))
        {
            characterName = player.name;
        }
        // the lent record and the revert's cache carry no level
        if (player.p_lv != 0)
        {
            lv = player.p_lv;
        }
        m_currExp = player.curr_exp;
        m_nextExp = player.next_exp;
        mGold = player.gold;
        mMoney = (int)player.money;
        mBoundMoney = player.bindMoney;
        mStone = player.stone;
        mfriendShip = player.friendShip;
        mBagCapacity = player.bag_capacity;
        mStorageCapacity = player.storage_capacity;
        // the rows of the bag and the storage that are open (the others show their unlock button)
        if (mBagCapacity > 0)
        {
            DHBagUtils.m_staCurrMaxUsableBagRowCount = mBagCapacity / DHBagUtils.mStaBagPanelCol;
        }
        if (mStorageCapacity > 0)
        {
            DHUIStoragePanel.m_staCurrMaxUsabelRowCount = mStorageCapacity / DHBagUtils.mStaStoragePanelCol;
        }
        CurrAcPoint = player.actionPoint;
        MaxAcPoint = player.maxActionPoint;
        // the action points bar of the HUD
        if (DHCharPanel.Self != null)
        {
            DHCharPanel.Self.SetAcValue(CurrAcPoint, MaxAcPoint);
        }
        LivenessPoint = player.livenessPoint;
        SkillRemainUpNum = player.skillRemainUpNum;
        // the skills set in the skill window's slots (key 1 to 4) fill the battle's skill buttons
        foreach (Skill skill in player.skill)
        {
            if (skill.key > 0 && !DHTutorial01.isChangedPlayer)
            {
                SetAdvancedAction(skill);
            }
        }
        VipLv = player.vipLv;
        m_teamId = player.teamId;
        combatPower = player.combatPower;
        exploit = player.exploit;
        // the arena's honour (the window's label, the chests' check) is the player's honor
        hv = player.honor;
        RankAC = player.acBilling;
        RankForces = player.attackBilling;
        RankLV = player.lvBilling;
        RankPk = player.currentPkBilling;
        if (player.guildInfo != null)
        {
            mGuildInfo = player.guildInfo;
            RankGuild = player.guildInfo.guildBilling;
        }
        if (player.rewardCounter != null)
        {
            mRewardCounter = player.rewardCounter;
        }
        if (player.maxNormalAttack > 0 && player.maxNormalAttack != MaxNormalAttack && !DHTutorial01.isChangedPlayer)
        {
            MaxNormalAttack = player.maxNormalAttack;
        }
        if (player.equipArr.Count > 0 && !DHTutorial01.isChangedPlayer)
        {
            // the worn pieces are updated in place by ser_id (as ApplyItemChanges does for the bag): a window that
            // holds a worn piece (improve, clean, inlay) sees its new level and attributes
            List<BagItemEx> worn = new List<BagItemEx>(mEquipmentList);
            mEquipmentList.Clear();
            foreach (BagItem item in player.equipArr)
            {
                // a piece taken off comes with a negative amount and leaves the model, unless the record wears
                // another piece of its part (a swap)
                if (item.amount < 0)
                {
                    if (!player.equipArr.Exists(x => x.part == item.part && x.amount >= 0))
                    {
                        demountEquipment(item.part);
                    }
                    continue;
                }
                BagItemEx piece = worn.Find(x => x.ser_id == item.ser_id);
                if (piece == null)
                {
                    piece = new BagItemEx(item);
                }
                else
                {
                    piece.SetBagItemEx(item);
                }
                mEquipmentList.Add(piece);
                changeEquipment(item.part, item.meshId, item.matId, item.strength_lv);
            }
        }
        if (player.attr != null)
        {
            ApplyCombatAttr(player.attr);
        }
    }

    /// <summary>
    /// Changes of the bag: a negative amount takes the item out, a positive one adds it or sets its
    /// new stack, zero updates the item in place (its amount stays).
    /// </summary>
    public void BagListUpdate(List<BagItem> items)
    {
        ApplyItemChanges(mBagItemList, items);
    }

    public void BagListUpdate(HallRspForOpenBag bag)
    {
        if (bag != null)
        {
            BagListUpdate(bag.item_arr);
        }
    }

    public void StorageListUpdate(List<BagItem> items)
    {
        ApplyItemChanges(mStorageItemList, items);
    }

    public void BagPlayerListUpdate(HallRspForOpenBag bag, Player player)
    {
        if (player != null)
        {
            UpdatePlayerData(player);
        }
        if (bag != null)
        {
            BagListUpdate(bag.item_arr);
        }
    }

    public void BagStorageListUpdate(HallRspForOpenBag bag, HallRspForOpenStorage storage)
    {
        if (bag != null)
        {
            BagListUpdate(bag.item_arr);
        }
        if (storage != null)
        {
            StorageListUpdate(storage.itemArr);
        }
    }

    private static void ApplyItemChanges(List<BagItemEx> list, List<BagItem> changes)
    {
        if (changes == null)
        {
            return;
        }
        foreach (BagItem change in changes)
        {
            int index = list.FindIndex(x => x.ser_id == change.ser_id);
            if (change.amount < 0)
            {
                if (index >= 0)
                {
                    list.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                int keepAmount = list[index].amount;
                list[index].SetBagItemEx(change);
                if (change.amount == 0)
                {
                    list[index].amount = keepAmount;
                }
            }
            else
            {
                list.Add(new BagItemEx(change));
            }
        }
    }

    public void UpdateGuildDefaultBuff(List<BuffState> buffs)
    {
        m_DefalutGuildBuffList = (buffs != null) ? buffs : new List<BuffState>();
        InitDefaultGuildBuff();
    }

    public override bool BagIsFull()
    {
        return mBagCapacity > 0 && mBagItemList.Count >= mBagCapacity;
    }

    public bool StorageIsFull()
    {
        return mStorageCapacity > 0 && mStorageItemList.Count >= mStorageCapacity;
    }

    public bool ConsumableItemCanAdd(BagItem item)
    {
        if (!BagIsFull())
        {
            return true;
        }
        // A full bag still takes a consumable that stacks onto one it holds.
        foreach (BagItemEx own in mBagItemList)
        {
            if (own.iconId == item.iconId && own.part == item.part && !DHBagUtils.IsEquipment(own))
            {
                return true;
            }
        }
        return false;
    }

    public long CalculateItemsAmount(int part, int iconId, int quality)
    {
        long amount = 0;
        foreach (BagItemEx item in mBagItemList)
        {
            if (item.part == part && item.iconId == iconId && (quality < 0 || item.quality == quality))
            {
                amount += item.amount;
            }
        }
        return amount;
    }
    #endregion

    #region item lists
    public BagItemEx BagListFindItemById(long serId)
    {
        return mBagItemList.Find(x => x.ser_id == serId);
    }

    public BagItemEx StorageListFindItemById(long serId)
    {
        return mStorageItemList.Find(x => x.ser_id == serId);
    }

    public BagItemEx EquipListFindItemById(long serId)
    {
        return mEquipmentList.Find(x => x.ser_id == serId);
    }

    public BagItemEx EquipListFindItemByPart(int part)
    {
        return mEquipmentList.Find(x => x.part == part);
    }

    public List<BagItemEx> GetEquipmentList()
    {
        return mEquipmentList;
    }

    public void BagListItemMarkToInUsed(long serId)
    {
        BagItemEx item = BagListFindItemById(serId);
        if (item != null)
        {
            item.isInUsed = true;
        }
    }

    public void EquipListItemMarkToInUsed(long serId)
    {
        BagItemEx item = EquipListFindItemById(serId);
        if (item != null)
        {
            item.isInUsed = true;
        }
    }

    public void BagListResetAllItemsStatus()
    {
        foreach (BagItemEx item in mBagItemList)
        {
            item.isInUsed = false;
        }
    }

    public void EquipListResetAllItemsStatus()
    {
        foreach (BagItemEx item in mEquipmentList)
        {
            item.isInUsed = false;
        }
    }

    public int GetBagNewItemAmount()
    {
        return mBagItemList.FindAll(x => x.is_new == 1).Count;
    }

    public int GetStorageNewItemAmount()
    {
        return mStorageItemList.FindAll(x => x.is_new == 1).Count;
    }

    public int GetBagIdentifyScrollAmount()
    {
        int amount = 0;
        foreach (BagItemEx item in mBagItemList)
        {
            if (DHBagUtils.IsIdentifyScroll(item))
            {
                amount += item.amount;
            }
        }
        return amount;
    }

    /// <summary>
    /// Scrolls needed to identify every unidentified item of the bag: each one's "Z" affix.
    /// </summary>
    public int GetBagAllItemsNeedScrollAmount()
    {
        int amount = 0;
        foreach (BagItemEx item in mBagItemList)
        {
            if (DHBagUtils.ItemIsUnidentified(item.attr))
            {
                amount += DHUtils.ParseInt(DHBagUtils.GetCombatAttrValue(item.attr, "Z"));
            }
        }
        return amount;
    }

    public BagItem GetBagItemByPart(int part, int index)
    {
        int found = 0;
        foreach (BagItemEx item in mBagItemList)
        {
            if (item.part == part)
            {
                if (found == index)
                {
                    return item;
                }
                found++;
            }
        }
        return null;
    }

    public BagItem GetEquipAtBagWithPart(int part)
    {
        return mBagItemList.Find(x => x.part == part && DHBagUtils.IsEquipment(x) && DHBagUtils.EquipmentIsFixPlayer(x));
    }

    public BagItem GetFirstGemItemAtBag(int quality)
    {
        return mBagItemList.Find(x => DHBagUtils.IsGem(x) && (quality <= 0 || x.quality == quality));
    }

    public BagItem GetFirstPetAtBag()
    {
        return mBagItemList.Find(x => DHBagUtils.IsPet(x));
    }

    public BagItem GetFirstPetEggAtBag()
    {
        return mBagItemList.Find(x => DHBagUtils.IsPetsEgg(x));
    }

    public BagItem GetFirstSynthesisPlanInBag()
    {
        return mBagItemList.Find(x => DHBagUtils.IsSynthesisPlan(x));
    }

    public BagItemEx GetEquipedPetItem()
    {
        return EquipListFindItemByPart((int)CmdBagBodyPos.ET_BODYPOS_PET);
    }

    public bool HaveEquipedPet()
    {
        return GetEquipedPetItem() != null;
    }

    public bool HavePet()
    {
        return HaveEquipedPet() || GetFirstPetAtBag() != null;
    }

    public BagItem GetImprItem()
    {
        return mBagItemList.Find(x => DHBagUtils.IsImprStone(x));
    }

    public int GetImprItemAmount()
    {
        int amount = 0;
        foreach (BagItemEx item in mBagItemList)
        {
            if (DHBagUtils.IsImprStone(item))
            {
                amount += item.amount;
            }
        }
        return amount;
    }
    #endregion

    #region requests
    /// <summary>
    /// Asks the server what more action points cost; the answer is E_LC_MSG_ACTION_POINT_GET_COST_RSP.
    /// </summary>
    public void ActionPointCostReq()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_GET_COST_REQ, 0);
    }

    /// <summary>
    /// Buys the action points quoted; the answer is E_LC_MSG_ACTION_POINT_BUY_RSP.
    /// </summary>
    public void ActionPointBuyReq()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_ACTION_POINT_BUY_REQ, 0);
    }

    public void TryGetFriendShip()
    {
        if (needSendMsgGetFriendShip)
        {
            needSendMsgGetFriendShip = false;
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_CHAT_REQ_GET_FRIEND_SHIP, 0);
        }
    }
    #endregion

    #region scene, blocks and navigation
    // The player, made inactive at character select (DHCharacterFactory.createCharacter), shows in the scene it enters.
    public void enterScene(Vector3 position)
    {
        gameObject.SetActive(true);
        T_transform.position = position;
        stopMoving();
        mCamTarget = T_transform;
        m_camCtrlRefCnt = 0;
        state = DH_CHAR_STATE.kStateNone;
        letRoleIdle(0f);
        switchWeaponMountPoint();
    }

    /// <summary>
    /// The local player's death tells the battle (BattleWindowMain's "PlayerWinOrLose"), which
    /// offers the revival, and the tip after many deaths (DHTutorialDeadImproveTips).
    /// </summary>
    public override void doActionDead()
    {
        bool wasDying = PreDead;
        base.doActionDead();
        if (!wasDying && this == DHMain.playerFunction && PreDead)
        {
            Messenger.Broadcast<string, bool>("PlayerWinOrLose", string.Empty, true);
            Messenger.Broadcast(DHMacro.DELEGATE_NAME_PLAYER_DEAD);
        }
    }

    /// <summary>
    /// A revival counts toward the stage's revivals (free ones first, then paid; DHMain clears the
    /// count on the way in from town).
    /// </summary>
    public override void reborn()
    {
        base.reborn();
        m_rebornCount++;
    }

    public void quitScene()
    {
        StopCurrAction(true);
        stopMoving();
        ClearAllBattleBuffer();
        IsTaskNavi = false;
        DHMain.m_timerManager.StopAllTimerByTarget(this);
        mTotalBlock = -1;
        mOpendSceneBlock = 0;
        mIsBlockClear = false;
        mCameraLocked = false;
    }

    public int TotalBlock
    {
        get { return mTotalBlock; }
    }

    public int OpendSceneBlock
    {
        get { return mOpendSceneBlock; }
    }

    public bool IsBlockClear
    {
        get { return mIsBlockClear; }
    }

    public Vector3 BlockTriggerSize
    {
        get { return mBlockTriggerSize; }
    }

    public Rect ValidSceneBound
    {
        get { return mValidSceneBound; }
    }

    public void setUnlockedBlock(int block)
    {
        mOpendSceneBlock = block;
        mIsBlockClear = false;
    }

    public void unlockBlock()
    {
        mOpendSceneBlock++;
        mIsBlockClear = false;
    }

    public void thisWaveEnemyDead()
    {
        mIsBlockClear = true;
    }

    public void showGoForPortal(float x)
    {
        recoverGoBtn();
    }

    public void hideGoBtnTemporarily()
    {
        mGoBtnHidden = true;
        if (m_GoBtn != null)
        {
            m_GoBtn.SetActive(false);
        }
    }

    public void recoverGoBtn()
    {
        mGoBtnHidden = false;
        if (m_GoBtn != null)
        {
            // In town the go button stays (a task's guide points at it after a talk); in battle it shows once a block is cleared
            m_GoBtn.SetActive(mIsBlockClear || DHMain.currentSceneType == DHSceneType.eTown);
        }
    }

    public bool IsTaskNavi
    {
        get { return mIsTaskNavi; }
        set { mIsTaskNavi = value; }
    }

    /// <summary>
    /// Walks to the target of the current task (its npc or its portal).
    /// </summary>
    public void startTaskNavi(DHTaskManager.DHTaskKind kind)
    {
        m_autoNaviTaskType = kind;
        Vector3 target;
        int way = DHTaskManager.getTaskTargetPositon(kind, out target);
        if (way > 0)
        {
            // What the NPCs and portals check on arrival (DHNpc.CheckingTouchPlayer, DHPortal.playerStay): the task's
            // NPC when it stands in this scene (1), else the scene whose portal the walk goes to (2: the task's scene,
            // 3: the start portal's 1000000, more: the next stage on the way).
            m_taskTargetCid = way == 1 ? (int)DHTaskManager.getTask(kind).cid : -1;
            m_taskTargetScene = way == 1 || way == 2 ? DHTaskManager.getTaskTargetScene(kind) : way == 3 ? 1000000 : way;
            mIsTaskNavi = true;
            moveToPosition(target, true, false);
        }
    }

    public void startTalkNavi(long npcCid, Vector3 position)
    {
        mTalkNaviCid = npcCid;
        mTalkNaviPos = position;
        mIsTaskNavi = true;
        moveToPosition(position, true, false);
    }

    public void delegateFinishTaskEffect()
    {
        DHSpecialEffect.AddNewSpecialEffectCustom("effect/add/finish_task/finish_task_effect", 0f, 2f, T_transform, Vector3.zero, false, Vector3.zero);
    }
    #endregion

    #region camera
    public Transform CamTarget
    {
        get { return mCamTarget; }
    }

    public void initCamera()
    {
        mCamTarget = T_transform;
        mCameraLocked = false;
        m_camCtrlRefCnt = 0;
    }

    public void moveCameraToTarget(Transform target, bool smooth)
    {
        moveCameraToTarget(target, smooth, 0, 0f);
    }

    public void moveCameraToTarget(Transform target, bool smooth, int refChange)
    {
        moveCameraToTarget(target, smooth, refChange, 0f);
    }

    public void moveCameraToTarget(Transform target, bool smooth, int refChange, float delay)
    {
        mCamTarget = (target != null) ? target : T_transform;
        m_camCtrlRefCnt = Math.Max(0, m_camCtrlRefCnt + refChange);
    }

    public void moveCameraBack(int refChange)
    {
        m_camCtrlRefCnt = Math.Max(0, m_camCtrlRefCnt + refChange);
        mCamTarget = T_transform;
    }

    public void StartDelayMoveCameraBack(bool start)
    {
        DHMain.m_timerManager.StopTimer(delayMoveCameraBack);
        if (start)
        {
            DHMain.m_timerManager.StartTimer(delayMoveCameraBack, 2f);
        }
    }

    private void delayMoveCameraBack()
    {
        moveCameraBack(0);
    }

    public void lockCaremaAtRelativePosition()
    {
        lockCaremaAtRelativePosition(0.5f);
    }

    public void lockCaremaAtRelativePosition(float relative)
    {
        mCameraLocked = true;
        mCameraLockX = T_transform.position.x + mCameraOffset.x * relative;
    }

    public void unlockCamera()
    {
        mCameraLocked = false;
    }

    public void ScreenShake(float duration)
    {
        Camera cam = Camera.main;
        if (cam != null)
        {
            cam.transform.position += new Vector3(UnityEngine.Random.Range(-0.1f, 0.1f), UnityEngine.Random.Range(-0.1f, 0.1f), 0f);
        }
    }
    #endregion

    #region combat
    public DHBattleHitPanel HitPanel
    {
        get { return mHitPanel; }
        set { mHitPanel = value; }
    }

    // The overhead display that effects over the player hang on; the player itself while it has none.
    public MonoBehaviour ShowInfoCtrl
    {
        get { return m_showInfo != null ? (MonoBehaviour)m_showInfo : this; }
    }

    public void AddToBufferPanel(DHBufferIcon icon)
    {
        // The icons line up in the player's buffer panel, newest on the right.
        if (mBufferPanel == null || icon == null)
        {
            return;
        }
        icon.transform.parent = mBufferPanel;
        icon.transform.localScale = Vector3.one;
        icon.transform.localPosition = new Vector3((mBufferPanel.childCount - 1) * 40f, 0f, 0f);
    }

    public DHAction AdvancedActionAtIndex(int index)
    {
        if (index < 0 || index >= advancedAction.Length)
        {
            return null;
        }
        return advancedAction[index];
    }

    /// <summary>
    /// A skill set in the skill window fills the advanced slot of its key (1 is slot 0); an empty
    /// skill id clears the slot. In battle the slot's button is refreshed, so it takes taps.
    /// </summary>
    public void SetAdvancedAction(Skill skill)
    {
        if (skill == null)
        {
            return;
        }
        int slot = skill.key - 1;
        if (slot >= 0 && slot < advancedAction.Length)
        {
            advancedAction[slot] = (skill.id > 0) ? DHAction.Create(this, skill.id) : null;
            RefreshSkillButton(slot);
        }
    }

    public void ClearAllAdvancedAction()
    {
        for (int i = 0; i < advancedAction.Length; i++)
        {
            advancedAction[i] = null;
            RefreshSkillButton(i);
        }
    }

    // In battle the slot's button shows its action (or the empty slot) and takes taps only with one
    private static void RefreshSkillButton(int slot)
    {
        DHBattleSkillButtons button = DHBattleSkillButtons.GetSkillBtnByIndex(slot);
        if (button != null)
        {
            button.Refresh();
        }
    }

    public void ResetAllActions()
    {
        foreach (DHAction action in advancedAction)
        {
            if (action != null)
            {
                action.AttackReset();
            }
        }
        for (int i = 0; BaseActionAtIndex(i) != null; i++)
        {
            BaseActionAtIndex(i).AttackReset();
        }
    }

    /// <summary>
    /// An attack by touch or the AI: the next normal attack, facing left when isReverse (as the
    /// callers pass it: DHSceneTouch with the touch's side, BTPlayerOnhook with the enemy's), its
    /// hits reported to the server unless sendMsg is false.
    /// </summary>
    public void RunAttack(bool isReverse)
    {
        RunAttack(isReverse, true);
    }

    public void RunAttack(bool isReverse, bool sendMsg)
    {
        Vector3 target = T_transform.position + (isReverse ? Vector3.left : Vector3.right);
        wantToAttackTarget(target, sendMsg);
    }

    /// <summary>
    /// A skill by touch or the AI: the advanced action of that slot, facing as RunAttack.
    /// </summary>
    public void RunSkill(int index, bool isReverse)
    {
        RunSkill(index, isReverse, true);
    }

    public void RunSkill(int index, bool isReverse, bool sendMsg)
    {
        DHAction action = AdvancedActionAtIndex(index);
        if (action == null)
        {
            return;
        }
        Vector3 target = T_transform.position + (isReverse ? Vector3.left : Vector3.right);
        wantToAttackTarget(target, action, sendMsg);
    }

    #region battle test buttons
    private List<DHEnemy> mTestEnemies = new List<DHEnemy>();

    public void AddEnemyTest(DHEnemy enemy)
    {
        if (enemy != null && !mTestEnemies.Contains(enemy))
        {
            mTestEnemies.Add(enemy);
        }
    }

    private void TestEnemiesUse(int baseIndex, int skillIndex)
    {
        foreach (DHEnemy enemy in mTestEnemies)
        {
            if (enemy == null)
            {
                continue;
            }
            DHAction action = (baseIndex >= 0) ? enemy.BaseActionAtIndex(baseIndex)
                : (skillIndex < enemy.advancedAction.Length ? enemy.advancedAction[skillIndex] : null);
            if (action != null)
            {
                enemy.wantToAttackTarget(T_transform.position, action, false);
            }
        }
    }

    public void TestEnemyAttack1() { TestEnemiesUse(0, -1); }

    public void TestEnemyAttack2() { TestEnemiesUse(1, -1); }

    public void TestEnemyAttack3() { TestEnemiesUse(2, -1); }

    public void TestEnemySkill1() { TestEnemiesUse(-1, 0); }

    public void TestEnemySkill2() { TestEnemiesUse(-1, 1); }

    public void TestEnemyRotate()
    {
        foreach (DHEnemy enemy in mTestEnemies)
        {
            if (enemy != null)
            {
                enemy.IsReverse = !enemy.IsReverse;
            }
        }
    }
    #endregion

    public void SetWinOrLostShowing(bool showing)
    {
        mWinOrLostShowing = showing;
    }

    public void doActionDeadFake()
    {
        StopCurrAction(true);
        stopMoving();
        state = DH_CHAR_STATE.kStateKnockDown;
        PlayTaskAnimation("dead", false, (DHTimerCallBack)null);
    }

    public void hidePet()
    {
        if (m_follower != null)
        {
            m_follower.SetActive(false);
        }
    }

    public void createFloatingGoldText(string text, Vector3 position)
    {
        DHFloatingTextFactory.CreateFloatingGoldText(text, position);
    }

    public void DeleteUnknowFloatText()
    {
    }

    public void GetPlayerBakInfo(DHPlayerBakInfo bak)
    {
        GetCharacterBakInfo(bak);
        bak.mGuildInfo = mGuildInfo;
        bak.m_currExp = m_currExp;
        bak.m_nextExp = m_nextExp;
        bak.MaxAcPoint = MaxAcPoint;
        bak.CurrAcPoint = CurrAcPoint;
        bak.mGold = mGold;
        bak.mMoney = mMoney;
        bak.mBoundMoney = mBoundMoney;
        bak.mStone = mStone;
        bak.mBagCapacity = mBagCapacity;
        bak.mStorageCapacity = mStorageCapacity;
        bak.mfriendShip = mfriendShip;
        bak.mRewardCounter = mRewardCounter;
        bak.m_livenessPoint = LivenessPoint;
        bak.m_skillRemainUpNum = SkillRemainUpNum;
        bak.m_sceneBlockTotal = mTotalBlock;
        bak.m_currentSceneBlock = mOpendSceneBlock;
        bak.m_isBlockClear = mIsBlockClear;
    }

    public void RestorePlayerFromBakInfo(DHPlayerBakInfo bak)
    {
        RestoreCharacterFromBakInfo(bak);
        mGuildInfo = bak.mGuildInfo;
        m_currExp = bak.m_currExp;
        m_nextExp = bak.m_nextExp;
        MaxAcPoint = bak.MaxAcPoint;
        CurrAcPoint = bak.CurrAcPoint;
        mGold = bak.mGold;
        mMoney = (int)bak.mMoney;
        mBoundMoney = bak.mBoundMoney;
        mStone = bak.mStone;
        mBagCapacity = bak.mBagCapacity;
        mStorageCapacity = bak.mStorageCapacity;
        mfriendShip = bak.mfriendShip;
        mRewardCounter = bak.mRewardCounter;
        LivenessPoint = bak.m_livenessPoint;
        SkillRemainUpNum = bak.m_skillRemainUpNum;
        mTotalBlock = bak.m_sceneBlockTotal;
        mOpendSceneBlock = bak.m_currentSceneBlock;
        mIsBlockClear = bak.m_isBlockClear;
    }
    #endregion
}
