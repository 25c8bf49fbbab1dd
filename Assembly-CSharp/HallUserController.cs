/*
 * Keeps a cid-keyed table of the other players shown in the hall, fed by server update messages.
 * executeNewMsg adds, updates or removes people per entry. It spaces their work by a delay that
 * grows by msgInterval per action and that Update drains back toward zero. A person can swap
 * between normal and mozun models, from a message or from changeMozunUser, and keeps its position.
 * A check repeating every 0.1 seconds broadcasts touch and exit events when the nearest person in
 * range changes, and the static helpers reach the instance that Start last stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DHScripts;

/// <summary>
/// 大厅的玩家创建，管理控制器
/// </summary>
public class HallUserController : MonoBehaviour
{
    /// <summary>
    /// 单次UPdate中，每次创建新玩家的间隔
    /// </summary>
    private float currentMsgDelay;
    /// <summary>
    /// 消息处理间隔
    /// </summary>
    private float msgInterval = 0.2f;
    /// <summary>
    /// 时间计数器
    /// </summary>
    private float timeEslaped;
    /// <summary>
    /// 是否显示其他玩家
    /// </summary>
    private bool showOtherUsers = true;
    /// <summary>
    /// 大厅允许出现的最大玩家数量
    /// </summary>
    public int maxHallUserNum = 10;
    /// <summary>
    /// 当前大厅玩家数量
    /// </summary>
    private int currentHallUserNum;
    /// <summary>
    /// 大厅所有等级的玩家
    /// </summary>
    private Dictionary<long, HallPerson> allUsers = new Dictionary<long, HallPerson>();
    /// <summary>
    /// 单例
    /// </summary>
    private static HallUserController instance = null;
    /// <summary>
    /// NPC对话是否进行中
    /// 进行中则不允许触发玩家对话
    /// </summary>
    private static bool mIsNPCTalking = false;
    /// <summary>
    /// 当前检测的玩家
    /// </summary>
    private DHPassiveRole currentPlayer = null;
    /// <summary>
    /// 触发玩家对话的距离
    /// </summary>
    private float DISTANCE_TOUCH_PLAYER = 2.0f;


    /// <summary>
    /// Write-only. Turning it on clears currentPlayer without broadcasting an exit, and
    /// showTalkButton does nothing while it stays on. After the talk ends, the next nearby person
    /// is announced again as a fresh touch.
    /// </summary>
    public static bool isNPCTalking
    {
        set
        {
            mIsNPCTalking = value;
            if (mIsNPCTalking && (instance != null))
            {
                instance.currentPlayer = null;
            }
        }
    }

    void Start()
    {
        instance = this;

        // init
        currentMsgDelay = 0f;
        timeEslaped = 0f;
        currentHallUserNum = 0;

        // Quality levels 1 and 2 allow 10 hall users, while 3 and any other value allow 20, so the
        // inspector value is always overwritten here.
        switch (DHMain.qualityLevel)
        {
            case 1:
            case 2:
                maxHallUserNum = 10;
                break;
            case 3:
                maxHallUserNum = 20;
                break;
            default:
                maxHallUserNum = 20;
                break;
        }//switch

        // Read once here; later changes arrive through showAllHallUsers.
        showOtherUsers = DHCharPanel.IsShowOtherPlayer();

        // 注册成Invoker, 定时检测玩家触发
        InvokeRepeating("showTalkButton", 0.1f, 0.1f);
    }

    void Update()
    {
        // 计算延时
        timeEslaped += Time.deltaTime;
        // Drains the stagger delay by one interval per 0.2 s elapsed, floored at zero. For
        // example, after three arrivals it is 0.6 and reaches 0 after about 0.6 s with no further
        // messages. The counter is reset rather than reduced, so time past the threshold in that
        // frame is dropped.
        if (timeEslaped >= msgInterval)
        {
            timeEslaped = 0f;
            currentMsgDelay -= msgInterval;
            if (currentMsgDelay < 0) 
            {
                currentMsgDelay = 0f;
            }
        }//if
    }

    void OnDestroy()
    {
        // Destroys every person this controller created.
        removeAllUsers();
    }

    /// <summary>
    /// Returns null until Start has run.
    /// </summary>
    public static HallUserController sharedInstance()
    {
        if (instance != null)
        {
            return instance;
        }
        return null;
    }

    /// <summary>
    /// 处理新的消息
    /// </summary>
    /// <param name="pOthers"></param>
    public void executeNewMsg(Cmd.HallUpdateOthers pOthers)
    {
        // Status 0 or 1 updates a known person and 2 removes it. An unknown cid is created only
        // for status 1 and only while below maxHallUserNum, so any other entry for an unknown cid
        // is ignored.
        foreach (Cmd.CharacterShow cs in pOthers.character_arr)
        {
            if (isExisted(cs.cid))
            {
                // 存在
                if (cs.status == 1 || cs.status == 0)
                {
                    this.mozunChangeHandle(cs);
                    // Only updates for which execute returns true push later work back by another
                    // interval.
                    if (allUsers[cs.cid].execute(cs, currentMsgDelay))
                    {
                        currentMsgDelay += msgInterval;
                    }
                }
                else if (cs.status == 2)
                {
                    removeUser(cs.cid);
                }
            }
            else
            {
                if (cs.status == 1 && (currentHallUserNum < maxHallUserNum))
                {
                    addNewUser(cs);
                }
            }
        }//foreach
    }

    //摩尊变化
    private void mozunChangeHandle(Cmd.CharacterShow cs)
    {
        // The caller has already checked that the cid is present, so this lookup finds an entry.
        if (cs == null || allUsers[cs.cid] == null)
        {
            return;
        }
        HallPerson hallperson = allUsers[cs.cid];
        DHPassiveRole oldMZ = hallperson.controller;
        Cmd.CharacterShow oldShow = oldMZ != null ? oldMZ.m_catchedShow : null;
        if (oldMZ == null || oldShow == null)
        {
            return;
        }
        //摩尊模型检测
        //从未变摩尊到变摩尊 并且 摩尊模型不同则换模型 始终为普通装扮 或摩尊装扮但是模型不同
        DH_CHAR_TYPE mil = oldMZ.type;
        // The wanted type comes from isChange: 1 selects the mozun type, and any other value
        // selects the normal type.
        DH_CHAR_TYPE newChar = DH_CHAR_TYPE.kTypeOtherPlayer;
        if (cs.isChange == 1)
        {
            newChar = DH_CHAR_TYPE.kTypeOtherMozunPlayer;
        }
        // When the type is unchanged, the model is kept if it is normal, if the new mozun model id
        // is missing or 0, or if it equals the cached id. Only a different mozun model falls
        // through to a rebuild.
        if (mil == newChar)
        {
            //普通装扮无须换模型
            if (mil == DH_CHAR_TYPE.kTypeOtherPlayer)
            {
                return;
            }
            //摩尊模型不为0
            if (cs.radioChangeToMoZun == null || cs.radioChangeToMoZun.miZunModel == 0)
            {
                return;
            }
            //摩尊模型相同不换模型
            if (oldShow.radioChangeToMoZun != null)
            {
                Debug.Log(oldShow.radioChangeToMoZun.miZunModel + ", " + cs.radioChangeToMoZun.miZunModel);
                if (oldShow.radioChangeToMoZun.miZunModel == cs.radioChangeToMoZun.miZunModel)
                {
                    return;
                }
            }
        }
        //摩尊模型换不同模型
        if (newChar == DH_CHAR_TYPE.kTypeOtherMozunPlayer)
        {
            // Builds the mozun object from the old cached show, copies state across from the old
            // controller and places it where the old one stood. It then destroys the old pieces
            // and reuses the same HallPerson, so the dictionary entry is unchanged.
            int resid = cs.radioChangeToMoZun.miZunModel;
            int mapid = cs.radioChangeToMoZun.mozunMap;
            GameObject obj = DHCharacterFactory.CreateOtherMozunPlayer(oldMZ.m_catchedShow, resid, mapid, false);
            DHPassiveRole controller = obj.GetComponent<DHPassiveRole>();
            controller.m_catchedShow = oldMZ.m_catchedShow;
            controller.m_catchedShow.radioChangeToMoZun = cs.radioChangeToMoZun;
            DHMagicSystem.DHPassiveRoleCopyBakInfo(hallperson.controller, controller);
            obj.transform.position = hallperson.controller.transform.localPosition;
            controller.ShowOtherInfos();
            hallperson.destory();
            hallperson.gameObject = obj;
            hallperson.controller = controller;
        }
        //摩尊模型换普通模型 新的发送包里换摩尊模型为0了
        else
        {
            // Going back to normal clears the flag on the cached show and builds a fresh
            // HallPerson with no delay, which replaces the dictionary entry.
            oldMZ.m_catchedShow.isChange = 0;
            HallPerson hp = HallPerson.create(oldMZ.m_catchedShow, 0);
            hp.gameObject.transform.position = hallperson.controller.transform.localPosition;
            hallperson.destory();
            this.allUsers[cs.cid] = hp;
        }
    }

    private bool isExisted(long pCID)
    {
        return allUsers.ContainsKey(pCID);
    }

    private void addNewUser(Cmd.CharacterShow pCS)
    {

        // A null result leaves the count and delay unchanged, so that cid can still be created
        // from a later message.
        HallPerson person = HallPerson.create(pCS, currentMsgDelay);
        if (person != null)
        {
            // 记录
            allUsers.Add(pCS.cid, person);
            currentHallUserNum++;
            currentMsgDelay += msgInterval;
            // New people follow the current visibility setting. Hidden ones are also deactivated,
            // which keeps them out of the nearest-player search.
            person.IsShow = showOtherUsers;
            if (!showOtherUsers && person.gameObject != null)
            {
                person.gameObject.SetActive(false);
            }
        }
    }

    private void removeAllUsers()
    {
        foreach (KeyValuePair<long, HallPerson> kvp in allUsers)
        {
            if (kvp.Value != null)
            {
                kvp.Value.destory();
            }
        }
        allUsers.Clear();
        currentHallUserNum = 0;
    }

    private void removeUser(long pID)
    {
        // The caller has already checked that the cid exists; the count is kept from going below
        // zero.
        allUsers[pID].destory();
        allUsers.Remove(pID);
        if (currentHallUserNum > 0)
        {
            currentHallUserNum--;
        }
    }
    /// <summary>
    /// 隐藏或显示大厅的其他玩家
    /// </summary>
    /// <param name="isShow"></param>
    public static void showAllHallUsers(bool isShow)
    {
        // Does nothing before Start or when the setting already matches the request.
        if (instance == null || isShow == instance.showOtherUsers)
        {
            return;
        }
 
        Dictionary<long, HallPerson>.Enumerator it = instance.allUsers.GetEnumerator();
        while (it.MoveNext())
        {
            HallPerson p = it.Current.Value;
            if (p != null)
            {
                p.IsShow = isShow;
            }
        }
        instance.showOtherUsers = isShow;
    }

    /// <summary>
    /// 获取离玩家最近的检查对象，要求距离小于触发对话距离
    /// </summary>
    /// <returns></returns>
    private DHPassiveRole getClosestValidUser()
    {
        if (DHMain.playerFunction == null)
        {
            return null;
        }
        // Starts far above any in-range value, so the first qualifying person is taken.
        float minSqrMag = 100000000f;
        float currentSqrMag = 0f;
        DHPassiveRole validUser = null;
        Dictionary<long, HallPerson>.Enumerator it = instance.allUsers.GetEnumerator();
        while (it.MoveNext())
        {
            long id = it.Current.Key;
            HallPerson hallUser = it.Current.Value;
            // Inactive objects, such as hidden users, are skipped.
            if (hallUser == null || hallUser.controller == null || !hallUser.gameObject.activeSelf)
            {
                continue;
            }
            
            currentSqrMag = Vector3.SqrMagnitude(hallUser.controller.T_transform.position
                - DHMain.playerFunction.T_transform.position);
            // The threshold is compared with the squared distance, so a person counts only within
            // about 1.41 units (the square root of 2). Among those, the closest is kept.
            if (currentSqrMag < DISTANCE_TOUCH_PLAYER && currentSqrMag < minSqrMag)
            {
                validUser = hallUser.controller;
                minSqrMag = currentSqrMag;
            }
        }

        return validUser;
    }

    private void showTalkButton()
    {
        if (mIsNPCTalking)
        {
            return;
        }
        DHPassiveRole validUser = getClosestValidUser();
        if (validUser!= null)
        {
            // Events go out only on a change: a touch when a different person becomes closest, and
            // one exit when nobody remains in range.
            if (currentPlayer != validUser)
            {
                currentPlayer = validUser;
                Messenger.Broadcast<DHCharacter>("DelegateTouchOtherPlayer", (DHCharacter)validUser);
            }//if
        }
        else 
        {
            if (currentPlayer != null)
            {
                currentPlayer = null;
                Messenger.Broadcast("DelegateExitTouchOtherPlayer");
            }//if
        }
    }

    public static DHPassiveRole GetCurrentCheckedPlayer()
    {
        if (instance != null)
        {
            return instance.currentPlayer;
        }
        return null;
    }

    /// <summary>
    /// The int cid widens to the long dictionary key.
    /// </summary>
    public static DHPassiveRole GetPlayerByCid(int cid)
    {
        if (instance != null)
        {
            if (instance.allUsers.ContainsKey(cid))
            {
                return instance.allUsers[cid].controller;
            }
            return null;
        }
        return null;
    }

	public static void SetCharacerShow(long cid, Cmd.CharacterShow pCS){
		if (instance != null && pCS !=null && instance.allUsers.ContainsKey(cid))
		{
			// Applies the show at once with no stagger. A missing or empty equipment list also
			// strips all equipment from the model.
			instance.allUsers[cid].execute(pCS, 0f);
			if(pCS.eqShow == null || pCS.eqShow.Count <= 0)
			{
				if (instance.allUsers[cid].controller != null)
				{
					instance.allUsers[cid].controller.takeoffAllEquipment();
				}
			}
		}
    }

    public void changeMozunUser(long cid, int resId, int matId)
    {
        if (!isExisted(cid))
        {
            return;
        }
        HallPerson hallperson = allUsers[cid];
        DHPassiveRole proll = hallperson.controller;
        // Toggles the model: a mozun person goes back to a normal one built from its cached show,
        // and a normal one becomes a mozun model built with resId and matId, keeping its position.
        // Unlike mozunChangeHandle, it does not update the cached isChange or mozun data.
        if (proll.type == DH_CHAR_TYPE.kTypeOtherMozunPlayer)
        {
            HallPerson hp = HallPerson.create(proll.m_catchedShow, 0);
            hp.gameObject.transform.position = hallperson.controller.transform.localPosition;
            hallperson.destory();
            this.allUsers[cid] = hp;
        }
        else
        {
            GameObject obj = DHCharacterFactory.CreateOtherMozunPlayer(proll.m_catchedShow, resId, matId, false);
            DHPassiveRole controller = obj.GetComponent<DHPassiveRole>();
            controller.m_catchedShow = proll.m_catchedShow;
            DHMagicSystem.DHPassiveRoleCopyBakInfo(hallperson.controller, controller);
            obj.transform.position = hallperson.controller.transform.localPosition;
            controller.ShowOtherInfos();
            hallperson.destory();
            hallperson.gameObject = obj;
            hallperson.controller = controller;
        }
    }
}
