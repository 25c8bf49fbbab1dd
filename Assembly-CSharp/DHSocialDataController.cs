/*
 * Caches social data from server responses: friends and online players, other players' profiles,
 * guilds and guild members, the block list, market stalls and their items, chat logs, and system
 * notices. Each executeData* or add* method merges one response into a dictionary or list and then
 * broadcasts a Messenger event so listeners can redraw. Several handlers store their result under
 * a key that the caller set beforehand (curWannaGetGuildDetailGID, or the stall window's current
 * CID), so that key must be set before the request goes out. Freshness comes from
 * Time.realtimeSinceStartup stamps, checked at read time against fixed windows of 3, 10, 30 and
 * 300 seconds. System notices are capped at 50 and their text is mirrored into PlayerPrefs under a
 * per-player key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Cmd;
using DHScripts;

public class DHSocialDataController {
	#region Singleton Method
	
	/// <summary>
	/// Set only by create(), and replaced on every call to it, which builds a fresh, empty cache.
	/// allBlackList is static, so it is the one state that survives into a new instance.
	/// </summary>
	public static DHSocialDataController instance = null;

    /// <summary>
    /// Loads the saved system notices right away, so allSystemMsg starts with up to 50 restored
    /// entries before any server data arrives.
    /// </summary>
    public static DHSocialDataController create() {
		instance = new DHSocialDataController ();
        instance.LoadSystemMsg();
		return instance;
	}
    private DHSocialDataController() { }

	#endregion

	#region method of logic
	/// <summary>
	/// Seconds that must pass between two refreshes of the same DATA_REFRESH_TYPE before
	/// checkIfNeedtoRefresh allows another one.
	/// </summary>
	private const float TIME_TO_REFRESH_DELAY = 3f;

	public enum DATA_REFRESH_TYPE : uint
	{
		SOCIAL_ONLINES = 0,
		SOCIAL_PC_INFO = 1,
		SOCIAL_UNION_LIST = 2,
		SOCIAL_UNION_DETAIL = 3,
		STALL_MARKET = 4,
		STALL_MARKET_DETAIL = 5,
	}

	/// <summary>
	/// Last allowed refresh time per DATA_REFRESH_TYPE, keyed by the enum's int value and stamped
	/// with Time.realtimeSinceStartup.
	/// </summary>
	private Dictionary<int, float> allRefreshTimes = new Dictionary<int, float>();

	/// <summary>
	/// Rate-limits refreshes. The first call for a type records the time and returns true without
	/// clearing anything. Later calls pass only when 3 s have gone by; they then restamp the time
	/// and empty the matching cache (online players, guild list or market stalls), so the coming
	/// response replaces it and is not merged into it. Example: first call at 10.0 gives true; a
	/// call at 12.0 gives false; a call at 13.5 gives true and restamps to 13.5. The types for PC
	/// info, union detail and stall detail only get a new stamp.
	/// </summary>
	public bool checkIfNeedtoRefresh(DATA_REFRESH_TYPE pType)
	{
		int t = (int)pType;
		if (allRefreshTimes.ContainsKey(t) == true) {
			if ( Time.realtimeSinceStartup - allRefreshTimes[t] >= TIME_TO_REFRESH_DELAY) {
				allRefreshTimes[t] = Time.realtimeSinceStartup;
				if (pType == DATA_REFRESH_TYPE.SOCIAL_ONLINES)
                {
                    clearOnlineList();
				} else if (pType == DATA_REFRESH_TYPE.SOCIAL_UNION_LIST) {
					allGuilds.Clear();
				} else if (pType == DATA_REFRESH_TYPE.STALL_MARKET) {
					allMarketStalls.Clear ();
				}
				return true;
			} else {
				return false;
			}
		} else {
			allRefreshTimes.Add(t, Time.realtimeSinceStartup);
		}
		return true;
	}

    /// <summary>
    /// Only the non-friend online players are dropped; allFriends is left as it is.
    /// </summary>
    public void clearOnlineList()
    {
        allOnlines.Clear();
    }

    public void clearUnionList()
    {
        allGuilds.Clear();
    }

	/// <summary>
	/// Setting -100 puts the last refresh far enough in the past that the next checkIfNeedtoRefresh
	/// passes at once. A type that has never been checked is left unset, and its first check passes
	/// anyway.
	/// </summary>
	public void resetRefreshTimeWith(DATA_REFRESH_TYPE pType)
	{
		int t = (int)pType;
		if (allRefreshTimes.ContainsKey(t) ==true) {
			allRefreshTimes[t] = -100;
        } else {
           
        }
	}
	#region friends
    /// <summary>
    /// Stops and then restarts the timer for DelayToDeleteCachedDatas with a delay of 60, so each
    /// call pushes the clearing of the profile cache further out.
    /// </summary>
    private void startTimerDeleteCachedDatas()
    {
        //解决快速刷新导致客户端卡死的问题
        DHMain.m_timerManager.StopTimer(new DHTimerCallBack(DelayToDeleteCachedDatas));
        DHMain.m_timerManager.StartTimer(new DHTimerCallBack(DelayToDeleteCachedDatas), 60);
    }

    /// <summary>
    /// Both profile dictionaries are cleared together, so no timestamp is left without its profile.
    /// </summary>
    public void DelayToDeleteCachedDatas()
    {
        allOtherInfos.Clear();
        allOhterInfoReceivedTime.Clear();
	}
	#endregion
	#endregion
	#region method of Data
	/// <summary>
	/// Starts true and becomes false for good on the first friend list response. No other code here
	/// resets it.
	/// </summary>
	private bool isFirstTime = true;
	public bool IsFirstTime
	{
		get { return isFirstTime; }
	}

	/// <summary>
	/// Friends keyed by character id. SortMyFriend rebuilds it after every change so that online
	/// friends come first, then offline ones.
	/// </summary>
	public Dictionary<long, CharAttention> allFriends = new Dictionary<long, CharAttention>();
	/// <summary>
	/// Online players who are not friends and are not the local player, keyed by character id. A
	/// player is never in both allFriends and this list once a friend list response has been
	/// processed.
	/// </summary>
	public Dictionary<long, CharAttention> allOnlines = new Dictionary<long, CharAttention>();

	/// <summary>
	/// Merges a friend list response. Friends are added or overwritten, never removed. A friend
	/// missing from myAttentionArr is kept but has offline set to 1 on the stored object. Online
	/// players who are not friends are added or overwritten; entries the response no longer lists
	/// stay until checkIfNeedtoRefresh clears them.
	/// </summary>
	public void executeDataFromServer(AttentionRspForGetlist pMsg)
	{
        // 1,先加载，数据
        isFirstTime = false;

        // 添加所有的我的好友
        foreach (CharAttention charAttention in pMsg.myAttentionArr)
        {
            if (!allFriends.ContainsKey(charAttention.cid))
            {
                allFriends.Add(charAttention.cid, charAttention);
            }
            else
            {
                allFriends[charAttention.cid] = charAttention;
            }
        }

        // 不在列表里的朋友设为离线
        var e = allFriends.GetEnumerator();
        // The inner scan over myAttentionArr makes this step cost friends × response size.
        while(e.MoveNext()){
            bool isOffline = true;
            foreach (CharAttention charAttention in pMsg.myAttentionArr)
            {
                if (charAttention.cid == e.Current.Key)
                {
                    isOffline = false;
                    break;
                }
            }
            if (isOffline)
            {
                // This changes the CharAttention object itself, so anyone holding a reference to
                // it sees the new offline value.
                e.Current.Value.offline = 1;
            }
        }

        // 添加所有的在线的玩家 --- 去除自已
        foreach (CharAttention charAttention in pMsg.onlineArr)
        { 
            // 剔除自已
            if (charAttention.cid == DHMain.playerFunction.cid)
            {
                continue;
            }
            // If a friend is also in allOnlines, that entry is dropped here, which keeps the two
            // dictionaries disjoint.
            if (allFriends.ContainsKey(charAttention.cid))
            {
				// 已经在我的朋友列表里，不用添加到在线的玩家里
				if (allOnlines.ContainsKey(charAttention.cid)) {
					allOnlines.Remove(charAttention.cid);
				}
                continue;
            }


            // 添加所有不是我朋友的在线玩家
            if (!allOnlines.ContainsKey(charAttention.cid))
            {
                allOnlines.Add(charAttention.cid, charAttention);
            }
            else
            {
                allOnlines[charAttention.cid] = charAttention;
            } 
            
        }

        // 对数据进行整理分类
        SortMyFriend();
        // Listeners are told only after sorting, so they read the dictionaries already in display
        // order.
        Messenger.Broadcast("DelegateSocialDatasRefreshed");
    }

	public void executeDataFromServerOfUnionAppliers(GuildApplyGetListRsp pInfo)
	{
	}

    //从朋友和在线好友列表取属性
    public CharAttention getFriendInfoByCID(long pId)
    {
        // Looks only in allFriends; getOnlineInfoByCid covers non-friends.
        if (allFriends.ContainsKey(pId))
        {
            return allFriends[pId];
        }
        else
        {
            return null;
        }
    }

    public CharAttention getOnlineInfoByCid(long pId)
    {
        if (allOnlines.ContainsKey(pId))
        {
            return allOnlines[pId];
        }
        return null;
    }

    // 添加了一新的朋友，处理
    public void addNewFriend(CharAttention pInfo)
    {
        // A null pInfo is ignored without a broadcast.
        if (pInfo == null)
        {
            return;
        }
        
        // Moving a player into friends removes them from allOnlines so they are not listed twice.
        if (allOnlines.ContainsKey(pInfo.cid))
        {
            allOnlines.Remove(pInfo.cid);
        }

        // If the friend is already present, the stored object is kept and pInfo is discarded.
        if (!allFriends.ContainsKey(pInfo.cid))
        {
            allFriends.Add(pInfo.cid, pInfo);
        }
        SortMyFriend();
        Messenger.Broadcast("DelegateSocialDatasRefreshed");
    }
    // 删除了一个朋友，处理
    public void deleteFriend(CharAttention pInfo)
    {
        // 删除朋友
        if (allFriends.ContainsKey(pInfo.cid))
        {
            // The removed friend goes back to allOnlines only if pInfo marks them online (offline
            // == 0). No sort runs here, so the added entry lands at the end of the online list.
            allFriends.Remove(pInfo.cid);
        }

        // 添加在线
        if (!allOnlines.ContainsKey(pInfo.cid))
        {
            if (pInfo.offline == 0)
            {
                allOnlines.Add(pInfo.cid, pInfo);
            }
		}
        Messenger.Broadcast("DelegateSocialDatasRefreshed");
    }

	

    // 排序 1上下线,2等级
    private void SortMyFriend()
    {
        // Splits friends by the offline flag, sorts each part by level from high to low, and
        // re-adds them, online part first. The online-player dictionary is rebuilt in level order
        // the same way. List.Sort is not stable, so players with equal level may swap places
        // between calls.
        List<CharAttention> arrlist = new List<CharAttention>();
		List<CharAttention> offarrlist = new List<CharAttention>();
        var m = allFriends.GetEnumerator();
        while (m.MoveNext())
        {
			if (m.Current.Value.offline == 1) {
				offarrlist.Add(m.Current.Value);
			} else {
				arrlist.Add(m.Current.Value);
			}
        }
        arrlist.Sort(SortByMyFriendLevel);
        offarrlist.Sort(SortByMyFriendLevel);
        allFriends.Clear();
		for (int i = 0; i < arrlist.Count; i++) {
			allFriends.Add(arrlist[i].cid,arrlist[i]);
		}
		for (int i = 0; i < offarrlist.Count; i++) {
			allFriends.Add(offarrlist[i].cid,offarrlist[i]);
		}

        arrlist.Clear();
        var e = allOnlines.GetEnumerator();
        while (e.MoveNext())
        {
            arrlist.Add(e.Current.Value);
        }
        arrlist.Sort(SortByMyFriendLevel);
        allOnlines.Clear();
        for (int i = 0; i < arrlist.Count; i++)
        {
            allOnlines.Add(arrlist[i].cid, arrlist[i]);
        }
    }
    
	// 等级排序
    public static int SortByMyFriendLevel(CharAttention a, CharAttention b)
    {
        // Returns -1 when a has the higher plv, so List.Sort puts higher levels first. Example:
        // levels 12, 30, 5 sort to 30, 12, 5.
        if (a.plv > b.plv)
        {
            return -1;
        }
        else if (a.plv < b.plv)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
    public static int SortByGuildBilling(GuildDetail a, GuildDetail b)
    {
		// A null on either side counts as equal, so nulls stay wherever the unstable sort leaves
		// them.
		if (a == null || b == null) {
			return 0;
		}
		// A guildRank of 0 is treated as 999, which puts those guilds after ranked ones in
		// ascending order. Example: ranks 0, 3, 1 sort to 1, 3, 0.
		int temp1 = a.guildRank == 0 ? 999 : a.guildRank;
		int temp2 = b.guildRank == 0 ? 999 : b.guildRank;
        if (temp1 > temp2)
        {
            return 1;
        }
        else if (temp1 < temp2)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }

	/// <summary>
	/// Receive time for each entry of allOtherInfos. getCacheOthersInfoByCID needs both
	/// dictionaries to hold the id.
	/// </summary>
	private Dictionary<long, float> allOhterInfoReceivedTime = new Dictionary<long, float>();
	private Dictionary<long, SystemRspForGetPcInfo> allOtherInfos = new Dictionary<long, SystemRspForGetPcInfo>();
    
	/// <summary>
	/// Returns a cached profile only while it is younger than 10 s. Example: cached at 100.0, a
	/// read at 109.9 returns it and a read at 110.0 returns null. An expired entry is not removed,
	/// and getCacheOthersInfoByCIDWithoutTime still returns it.
	/// </summary>
	public SystemRspForGetPcInfo getCacheOthersInfoByCID(long pCID)
	{
		if (allOtherInfos.ContainsKey (pCID)) {
				if (!allOhterInfoReceivedTime.ContainsKey (pCID)) {
						return null;
				}
					if (Time.realtimeSinceStartup - allOhterInfoReceivedTime [pCID] >= 10) {
						return null;
					}
					return allOtherInfos [pCID];
			
		} else {
			return null;
		}
	}

    public SystemRspForGetPcInfo getCacheOthersInfoByCIDWithoutTime(long pCID)
    {
        if (allOtherInfos.ContainsKey(pCID))
        {
            return allOtherInfos[pCID];
        }
        else
        {
            return null;
        }
    }

	/// <summary>
	/// Stores the profile and restarts its 10 s freshness window. A null pInfo leaves both the old
	/// profile and its time unchanged.
	/// </summary>
	public void cacheOtherInfo(long pCID, SystemRspForGetPcInfo pInfo)
	{
		if (pInfo != null) {
			if (allOtherInfos.ContainsKey (pCID)) {
				allOtherInfos [pCID] = pInfo;
			} else {
				allOtherInfos.Add (pCID, pInfo);
			}
			if (allOhterInfoReceivedTime.ContainsKey (pCID)) {
				allOhterInfoReceivedTime [pCID] = Time.realtimeSinceStartup;
			} else {
				allOhterInfoReceivedTime.Add (pCID, Time.realtimeSinceStartup);
			}
		}
	}

	//公会

	public void executeDataFromServer(GuildMemberGetListRsp pInfo)
	{
		// The response is filed under curWannaGetGuildDetailGID, not under an id taken from pInfo,
		// so the caller must set that field before sending the request. Either way the stored list
		// is replaced and its time restamped, which restarts the 10 s window in
		// checkIfHaveGuildDetail.
		if (!allGuildMemberDetails.ContainsKey (curWannaGetGuildDetailGID)) {
			allGuildMemberDetails.Add(curWannaGetGuildDetailGID, pInfo);
			if (allGuildMemberDetailsReceivedTimes.ContainsKey(curWannaGetGuildDetailGID)) {
				allGuildMemberDetailsReceivedTimes[curWannaGetGuildDetailGID] = Time.realtimeSinceStartup;
			} else {
				allGuildMemberDetailsReceivedTimes.Add(curWannaGetGuildDetailGID, Time.realtimeSinceStartup);
			}
		} else {
			allGuildMemberDetails[curWannaGetGuildDetailGID] = pInfo;
			if (allGuildMemberDetailsReceivedTimes.ContainsKey(curWannaGetGuildDetailGID)) {
				allGuildMemberDetailsReceivedTimes[curWannaGetGuildDetailGID] = Time.realtimeSinceStartup;
			} else {
				allGuildMemberDetailsReceivedTimes.Add(curWannaGetGuildDetailGID, Time.realtimeSinceStartup);
			}
		}
	    Messenger.Broadcast<int>("DelegateRSPGetGuildPlayers", curWannaGetGuildDetailGID);
	}



    /// <summary>
    /// Guild id the next GuildMemberGetListRsp is stored under, and the int sent with
    /// "DelegateRSPGetGuildPlayers".
    /// </summary>
    public int curWannaGetGuildDetailGID;
    //刷新过慢，加个这个机制
    public List<int> allGuildAppiedList = new List<int>();
    public void addGuildIntoAppiedList(int pGID)
    {
        if (!allGuildAppiedList.Contains(pGID))
        {
            allGuildAppiedList.Add(pGID);
        }
        // Each new application restarts the 300 s window for every id already in the list.
        allGuildAplliedTime_Record = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Starts at -100 so checkIfAppliedBefore returns false before anything has been added.
    /// </summary>
    float allGuildAplliedTime_Record = -100;//5 min should clear
    /// <summary>
    /// After 300 s without a new application, every id counts as not applied, even though the list
    /// is not cleared. Example: applied at 50.0; a check at 349.9 looks in the list and a check at
    /// 350.0 returns false.
    /// </summary>
    public bool checkIfAppliedBefore(int pGID)
    {
        ////超过记制时间，强制刷新
        if (Time.realtimeSinceStartup - allGuildAplliedTime_Record >= 300)
        {
            return false;
        }
        else
        {
            return allGuildAppiedList.Contains(pGID) ? true : false;
        }
    }

    public void clearAppliedBefore()
    {
        allGuildAppiedList.Clear();
    }
    #region guild detail
    /// <summary>
    /// True only when member data exists for the guild and arrived less than 10 s ago; otherwise
    /// the caller should ask the server again.
    /// </summary>
    public bool checkIfHaveGuildDetail(int pGID)
    {
        if (allGuildMemberDetails.ContainsKey(pGID))
        {
            if (allGuildMemberDetailsReceivedTimes.ContainsKey(pGID))
            {
                return Time.realtimeSinceStartup - allGuildMemberDetailsReceivedTimes[pGID] >= 10 ? false : true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    /// <summary>
    /// Returns the stored member list whatever its age; checkIfHaveGuildDetail is the freshness
    /// test.
    /// </summary>
    public GuildMemberGetListRsp getGuildMemberDetail(int pGID)
    {
        if (allGuildMemberDetails.ContainsKey(pGID))
        {
            return allGuildMemberDetails[pGID];
        }
        else
        {
            return null;
        }
    }
    #endregion
    Dictionary<int, float> allGuildMemberDetailsReceivedTimes = new Dictionary<int, float>();
    public Dictionary<int, GuildMemberGetListRsp> allGuildMemberDetails = new Dictionary<int, GuildMemberGetListRsp>();

    /// <summary>
    /// Guild list keyed by guildId. checkIfNeedtoRefresh with SOCIAL_UNION_LIST and clearUnionList
    /// empty it.
    /// </summary>
    public Dictionary<int, GuildDetail> allGuilds = new Dictionary<int, GuildDetail>();

    public GuildDetail getGuildDetail(int pGID)
    {
        if (allGuilds.ContainsKey(pGID))
        {
            return allGuilds[pGID];
        }
        else
        {
            return null;
        }
    }
    /// <summary>
    /// Null input and a guildId that is already present are both ignored, so the first GuildDetail
    /// stored for an id is kept until the dictionary is cleared.
    /// </summary>
    public void addGuildDetail(GuildDetail pInfo)
    {

        if (pInfo == null)
        {
            return;
        }

        if (allGuilds.ContainsKey(pInfo.guildId))
        {
            return;
        }
        allGuilds.Add(pInfo.guildId, pInfo);
	}

	/// <summary>
	/// Static, so it is shared by every instance and survives a second create().
	/// </summary>
	private static List<long> allBlackList = new List<long>();
	public static void executeDataFromServerOfBlackList(List<long> pInfo)
	{
		// The caller's list is kept by reference, so AddIntoBlackList and DeleteFromBlackList
		// change that same list object.
		allBlackList = pInfo;
	}

	public bool CheckIfIntoMyBlackList(long pCid)
	{
		return allBlackList.Contains(pCid);
	}

	public void AddIntoBlackList(long pCid)
	{
		if (!allBlackList.Contains(pCid)) {
			allBlackList.Add(pCid);
		}
	}
	public void DeleteFromBlackList(long pCid)
	{
		if (allBlackList.Contains(pCid)) {
			allBlackList.Remove(pCid);
		}
	}
	#endregion

	#region marketstall
	/// <summary>
	/// Cached contents of one player's stall. The constructor is private, so instances come only
	/// from create().
	/// </summary>
	public class StallDetail
	{

		public List<BagItem> Items = null;
		private StallDetail(){}
		/// <summary>
		/// 12 is the default; create() always replaces it with the server's availTime.
		/// </summary>
		public float availTime = 12;
		public string name = string.Empty;
		public static StallDetail create(StallRspForSellList pInfo)
		{
			// Items is the very list held by pInfo.itemArr, so removing an item here also changes
			// the response object.
			return new StallDetail(){ availTime = pInfo.availTime, Items = pInfo.itemArr, name = pInfo.name};
		}
	}
	
	/// <summary>
	/// Stall summaries from the market list, keyed by the owner's character id. The local player's
	/// own stall is never added.
	/// </summary>
	public Dictionary<long, StallRspForList.Stall> allMarketStalls = new Dictionary<long, StallRspForList.Stall>();
	/// <summary>
	/// Full stall contents keyed by the owner's character id, filled from the stall window's
	/// current CID when a sell-list response arrives.
	/// </summary>
	public Dictionary<long, StallDetail> allStallDetails = new Dictionary<long, StallDetail>();
	/// <summary>
	/// Upserts each stall except the player's own. Stalls missing from this response stay until a
	/// STALL_MARKET refresh clears the dictionary.
	/// </summary>
	public void executeDataFromServer(StallRspForList pInfo)
	{
		// ps:服务器不能把列表里自已的摊位排除掉
		for (int i = 0; i < pInfo.stallArr.Count; i++) {
			if (pInfo.stallArr[i].characterShow.cid == DHMain.playerFunction.cid) {
				continue;
			}
            if (allMarketStalls.ContainsKey(pInfo.stallArr[i].characterShow.cid)) {
                allMarketStalls[pInfo.stallArr[i].characterShow.cid] = pInfo.stallArr[i];
            } else {
                allMarketStalls.Add(pInfo.stallArr[i].characterShow.cid, pInfo.stallArr[i]);
            }
        }
        Messenger.Broadcast("DelegateRspGetMarketListRefresh");
    }

    /// <summary>
    /// The response is filed under DHStallWindowController.instance.currentWannaShowStailDetailCID,
    /// which must name the stall that was requested before this runs.
    /// </summary>
    public void executeDataFromServer(StallRspForSellList pInfo)
    {
        StallDetail data = StallDetail.create(pInfo);
        if (allStallDetails.ContainsKey(DHStallWindowController.instance.currentWannaShowStailDetailCID))
        {
            allStallDetails[DHStallWindowController.instance.currentWannaShowStailDetailCID] = data;
        }
        else
        {
            allStallDetails.Add(DHStallWindowController.instance.currentWannaShowStailDetailCID, data);
        }
        Messenger.Broadcast<long>("DelegateRspGetStallDetailRefresh", DHStallWindowController.instance.currentWannaShowStailDetailCID);
    }

    /// <summary>
    /// Only the item list of the stall open in the window is replaced. If no detail is cached yet,
    /// nothing is stored but listeners are still notified.
    /// </summary>
    public void executeDataForSwapData(StallRspForSwap pInfo)
    {
        if (allStallDetails.ContainsKey(DHStallWindowController.instance.currentWannaShowStailDetailCID))
        {
            allStallDetails[DHStallWindowController.instance.currentWannaShowStailDetailCID].Items = pInfo.itemArr;
        }
        Messenger.Broadcast<long>("DelegateRspGetStallDetailRefresh", DHStallWindowController.instance.currentWannaShowStailDetailCID);
    }

    /// <summary>
    /// Same update as executeDataForSwapData, driven by an item change response.
    /// </summary>
    public void executeDataForModifyStallItem(StallRspForModifyItem pInfo)
    {
        if (allStallDetails.ContainsKey(DHStallWindowController.instance.currentWannaShowStailDetailCID))
        {
            allStallDetails[DHStallWindowController.instance.currentWannaShowStailDetailCID].Items = pInfo.itemArr;
        }
        Messenger.Broadcast<long>("DelegateRspGetStallDetailRefresh", DHStallWindowController.instance.currentWannaShowStailDetailCID);
    }
	/// <summary>
	/// Holds only the latest sell-record response; each new one replaces it.
	/// </summary>
	public StallRspForSellRecord allStallRecord;
	public void executeDataFromServer(StallRspForSellRecord pInfo)
	{
		allStallRecord = pInfo;
    }
    /// <summary>
    /// Setting Items to null keeps the stall's name and time.
    /// checkIfDifferCountBetweenListAndDetail then reports a difference for it.
    /// </summary>
    public void removeAllSellListOfPlayer()
    {
        if (allStallDetails.ContainsKey(DHStallWindowController.instance.currentWannaShowStailDetailCID))
        {
            allStallDetails[DHStallWindowController.instance.currentWannaShowStailDetailCID].Items = null;
        }
        Messenger.Broadcast<long>("DelegateRspGetStallDetailRefresh", DHStallWindowController.instance.currentWannaShowStailDetailCID);
    }

    /// <summary>
    /// Removes the first item whose ser_id matches. If the stall has no cached detail, it returns
    /// without broadcasting; if it has one, it broadcasts even when no item matched.
    /// </summary>
    public void removeBuyItemOfOneStall(long pSerid, long pCid)
    {
        if (allStallDetails.ContainsKey(pCid))
        {
            if (allStallDetails[pCid].Items != null)
            {
                for (int i = 0; i < allStallDetails[pCid].Items.Count; i++)
                {
                    if (allStallDetails[pCid].Items[i].ser_id == pSerid)
                    {
                        allStallDetails[pCid].Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }
        else
        {
            return;
        }

        Messenger.Broadcast<long>("DelegateRspGetStallDetailRefresh",pCid);
    }

    /// <summary>
    /// Linear search by ser_id. Returns null when the stall, its item list or the item is missing.
    /// </summary>
    public BagItem getBagitemOfStallDetail(long pCid, long pSerid)
    {
        if (allStallDetails.ContainsKey(pCid))
        {
            if (allStallDetails[pCid].Items != null)
            {
                for (int i = 0; i < allStallDetails[pCid].Items.Count; i++)
                {
                    if (allStallDetails[pCid].Items[i].ser_id == pSerid)
                    {
                        return allStallDetails[pCid].Items[i];
                    }
                }
            }
        }
        else
        {
            return null;
        }
        return null;
    }

    /// <summary>
    /// True means the cached detail cannot be trusted and should be fetched again: either cache
    /// lacks the stall, Items is null, or the summary's itemCount differs from the cached item
    /// count. Example: itemCount 5 with 4 cached items gives true.
    /// </summary>
    public bool checkIfDifferCountBetweenListAndDetail(long pCid)
    {
        if (allMarketStalls.ContainsKey(pCid) && allStallDetails.ContainsKey(pCid))
        {
            if (allStallDetails[pCid].Items == null)
            {
                return true; ;
            }
            else
            {
                if (allMarketStalls[pCid].itemCount != allStallDetails[pCid].Items.Count)
                {
                    return true;
                }
            }
            return false;
        }
        else
        {
            return true;
        }
    }
    #endregion


	/*
	 * 聊天
	 */
    public enum MSG_PROCESS
    {
        /// <summary>
        /// NEW and Old both count as not yet answered; NEW also counts toward the unread totals.
        /// The complete* methods write the other values.
        /// </summary>
        NEW = 0,
        Old,
        CONFIM,
        CANCLE,
    }

    public enum MSG_TYPE
    {
        _NONE = 0,
        SYSTEM_TRADE_REQUEST = 10, // c n t
        SYSTEM_UNION_BE_AGREE_IN = 20, // c n t
        SYSTEM_UNION_APPLY_REQUEST = 21, // c n t
        SYSTEM_UNION_BE_KICKED = 22, // c n t
        SYSTEM_UNION_SOMEONE_QUIT = 23, // c n t
        SYSTEM_UNION_DESTROY = 24, // c n t
        SYSTEM_NEW_FRIEND = 30, // c n t
        SYSTEM_COMMON = 50, // c n t
        SYSTEM_COMMON_BOTH_FRIEND = 51, // s n t
        _MAX
    }

    /// <summary>
    /// Chat logs keyed by ChatReceive.type, which is compared with DHChatWindowController.ChatType
    /// values. Each list holds at most 150 messages.
    /// </summary>
    public Dictionary<int, List<ChatMsg>> allChatDatas = new Dictionary<int, List<ChatMsg>>();
    /// <summary>
    /// System notices as Hashtables with keys "type", "process", "content" and sometimes "cid",
    /// "name", "offline" or "time". At most 50 are kept, oldest first.
    /// </summary>
    public List<Hashtable> allSystemMsg = new List<Hashtable>();

    /// <summary>
    /// Drops the oldest notice when 50 are already stored, appends the new one, and rewrites the
    /// PlayerPrefs copy on every add.
    /// </summary>
    private void addMsgIntoSystem(Hashtable pInfo)
    {
        if (allSystemMsg.Count >= 50)
        {
            allSystemMsg.RemoveAt(0);
        }
        allSystemMsg.Add(pInfo);
        SaveSystemMsg();
    }

    /// <summary>
    /// One notice per applicant: if one from this cid already exists, its text, offline flag and
    /// NEW state are reset where it stands. That path skips both the save and the broadcast; only a
    /// new entry triggers them.
    /// </summary>
    public void addSystemMsg_NewUnionApplier(long pCid, string pName, int pOffline)
    {
        //#c001$t21$c1233$n有人申请加入你的公会啦#
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            // && stops before the "cid" cast for other types, so notices restored by
            // LoadSystemMsg, which have no "cid", are never unboxed here.
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_UNION_APPLY_REQUEST && (long)allSystemMsg[i]["cid"] == pCid)
            {
                allSystemMsg[i]["content"] = string.Format(Localization.instance.Get("Chat_System_New_Union_Applier"), pName);
                allSystemMsg[i]["process"] = MSG_PROCESS.NEW;
                allSystemMsg[i]["offline"] = pOffline;
                return;
            }
        }
        Hashtable tmp = new Hashtable();
        tmp.Add("type", MSG_TYPE.SYSTEM_UNION_APPLY_REQUEST);
        tmp.Add("cid", pCid);
        tmp.Add("content", string.Format(Localization.instance.Get("Chat_System_New_Union_Applier"), pName));
        tmp.Add("process", MSG_PROCESS.NEW);
        tmp.Add("offline", pOffline);
        addMsgIntoSystem(tmp);
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

    /// <summary>
    /// Only the first notice matching the applicant is updated. The broadcast runs even when
    /// nothing matched.
    /// </summary>
    public void completeSystemMsg_NewUnionApplier(MSG_PROCESS pPro, long pCID)
    {
        //#c001$t21$c1233$n有人申请加入你的公会啦
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_UNION_APPLY_REQUEST &&
                (long)allSystemMsg[i]["cid"] == pCID)
            {
                allSystemMsg[i]["process"] = pPro;
                break;
            }
        }
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

    /// <summary>
    /// True while any applicant notice is still NEW or Old, that is, not yet set to CONFIM or
    /// CANCLE.
    /// </summary>
    public bool checkIfContainNewMsgOfUnionApplier()
    {
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_UNION_APPLY_REQUEST)
            {
                if ((MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.NEW ||
                    (MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.Old)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// A repeated request from the same cid resets that notice to NEW and restamps "time", without
    /// a save or a broadcast.
    /// </summary>
    public void addSystemMsg_NewTradeRequest(long pCid, string name)
    {
        //#c001$t10$c1233$n有人申请跟你交易#
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_TRADE_REQUEST && (long)allSystemMsg[i]["cid"] == pCid)
            {
                allSystemMsg[i]["process"] = MSG_PROCESS.NEW;
				allSystemMsg[i]["time"] = Time.realtimeSinceStartup;   
                return;
            }
        }
        Hashtable tmp = new Hashtable();
        tmp.Add("type", MSG_TYPE.SYSTEM_TRADE_REQUEST);
        tmp.Add("cid", pCid);
        tmp.Add("process", MSG_PROCESS.NEW);
        tmp.Add("content", string.Format(Localization.instance.Get("Chat_System_Trade_Request"), name));
        tmp.Add("name",name);
		tmp.Add("time",Time.realtimeSinceStartup);   
       
        addMsgIntoSystem(tmp);
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

	/// <summary>
	/// Time of the last refusal per character id, read by isTradeBlacklist.
	/// </summary>
	private Dictionary<long, float> allTradeRefuse = new Dictionary<long, float>();

	public void AddTradeBlacklist(long pCid)
	{
		if (allTradeRefuse.ContainsKey(pCid)) {
			allTradeRefuse[pCid] = Time.realtimeSinceStartup;
		} else {
			allTradeRefuse.Add(pCid, Time.realtimeSinceStartup);
		}
	}

	public void RemoveTradeBlacklist(long pCid)
	{
		if (allTradeRefuse.ContainsKey(pCid)) {
			allTradeRefuse.Remove(pCid);
		}
	}

	/// <summary>
	/// Reading also consumes the entry: it is removed whether it is still within 30 s (true) or
	/// older (false). Example: refused at 50.0; a check at 60.0 returns true and removes it; a
	/// check at 61.0 returns false.
	/// </summary>
	public bool isTradeBlacklist(long pCid)
	{
		if (allTradeRefuse.ContainsKey(pCid)) {
			if (Time.realtimeSinceStartup - allTradeRefuse[pCid] >= 30) {
				allTradeRefuse.Remove(pCid);
				return false;
			} else {
				allTradeRefuse.Remove(pCid);
				return true;
			}
		} else {
			return false;
		}
	}
    public void completeSystemMsg_TradeRequest(MSG_PROCESS pPro, long pCID)
    {
        //#c001$t10$c1233$n有人申请跟你交易#
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_TRADE_REQUEST &&
                (long)allSystemMsg[i]["cid"] == pCID)
            {
                allSystemMsg[i]["process"] = pPro;
                break;
            }
        }
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

	

    /// <summary>
    /// Same one-per-cid pattern as trade requests: a repeat only sets the notice back to NEW.
    /// </summary>
    public void addSystemMsg_NewFriendRequest(long pCid, string name)
    {
        //#c001$t30$c1233$n有人加你为好友#
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_NEW_FRIEND && (long)allSystemMsg[i]["cid"] == pCid)
            {
                allSystemMsg[i]["process"] = MSG_PROCESS.NEW;
                return;
            }
        }
        Hashtable tmp = new Hashtable();
        tmp.Add("type", MSG_TYPE.SYSTEM_NEW_FRIEND);
        tmp.Add("cid", pCid);
        tmp.Add("process", MSG_PROCESS.NEW);
        tmp.Add("content", string.Format(Localization.instance.Get("Chat_System_New_Friend"), name));
        tmp.Add("name",name);
        addMsgIntoSystem(tmp);
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

    public void completeSystemMsg_NewFriendRequest(MSG_PROCESS pPro, long pCID)
    {
        //#c001$t30$c1233$n有人加你为好友#
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_NEW_FRIEND &&
                (long)allSystemMsg[i]["cid"] == pCID)
            {
                allSystemMsg[i]["process"] = pPro;
                break;
            }
        }
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

    /// <summary>
    /// True while any new-friend notice is still unanswered, NEW or Old.
    /// </summary>
    public bool checkIfContainNewMsgOfNewFriends()
    {
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_NEW_FRIEND)
            {
                if ((MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.NEW ||
                    (MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.Old)
                {
                    return true;
                }
            }
        }
        return false;
    }

	/// <summary>
	/// Common notices are never merged, so each call adds an entry, and at 50 the oldest notice of
	/// any type is dropped.
	/// </summary>
	public void addSystemMsg_Common(string pContent)
	{
        Hashtable tmp = new Hashtable();
        tmp.Add("type", MSG_TYPE.SYSTEM_COMMON);
        tmp.Add("process", MSG_PROCESS.NEW);
        tmp.Add("content",pContent);

        addMsgIntoSystem(tmp);
        Messenger.Broadcast("DelegateChatSystemReceived");
	}

    /// <summary>
    /// Marks every common notice as seen, which removes them from the unread counts.
    /// </summary>
    public void completeSystemMsg_Common()
    {
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((int)allSystemMsg[i]["type"] == (int)MSG_TYPE.SYSTEM_COMMON )
            {
                allSystemMsg[i]["process"] = MSG_PROCESS.Old;
            }
        }
        Messenger.Broadcast("DelegateChatSystemReceived");
    }

    /* 
     * 返回一共有多少条新消息
     */
    public int getChatDataCountByType(DHChatWindowController.ChatType pChatType)
    {
        int count = 0;
        int key = (int)pChatType;
        if (pChatType == DHChatWindowController.ChatType.System)
        {
            for (int i = 0; i < allSystemMsg.Count; i++)
            {
                if ((MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.NEW)
                {
                    count++;
                }
            }
        }
        else
        {
            if (allChatDatas.ContainsKey(key))
            {
                for (int i = 0; i < allChatDatas[key].Count; i++)
                {
                    if (allChatDatas[key][i].isNew == true)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }

    /* 
    * 清除新消息标记
    */
    public void clearChatDataCountByType(DHChatWindowController.ChatType pChatType)
    {
        int key = (int)pChatType;
        if (pChatType == DHChatWindowController.ChatType.System)
        {
            for (int i = 0; i < allSystemMsg.Count; i++)
            {
                if ((MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.NEW)
                {
                    allSystemMsg[i]["process"] = MSG_PROCESS.Old;
                }
            }
        }
        else
        {
            if (allChatDatas.ContainsKey(key))
            {
                for (int i = 0; i < allChatDatas[key].Count; i++)
                {
                    allChatDatas[key][i].isNew = false;
                }
            }
        }
    }

    /// <summary>
    /// Clears isNew only for messages whose sender characterShow.cid equals pCid; other senders in
    /// the same chat type stay unread.
    /// </summary>
    public void clearChatDataCountByTypeWithCid(DHChatWindowController.ChatType pChatType, long pCid)
    {
        int key = (int)pChatType;
        if (allChatDatas.ContainsKey(key))
        {
            for (int i = 0; i < allChatDatas[key].Count; i++)
            {
                if (allChatDatas[key][i].msg.characterShow.cid == pCid)
                {
                    ChatMsg data = allChatDatas[key][i];
                    data.isNew = false;
                    allChatDatas[key][i] = data;
                }
            }
        }
    }

    /* 
    * 返回一共有多少条新消息
    */
    public int getAllChatDataCount()
    {
        int count = 0;
        var m = allChatDatas.GetEnumerator();
        while (m.MoveNext())
        {
            for (int i = 0; i < m.Current.Value.Count; i++)
            {
                if (m.Current.Value[i].isNew == true)
                {
                    if (m.Current.Value[i].msg.type == (int)DHChatWindowController.ChatType.Private)
                    {
                        count++;
                    }
                }
            }
        }

        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if ((MSG_PROCESS)allSystemMsg[i]["process"] == MSG_PROCESS.NEW)
            {
                count++;
            }
        }

        return count;
    }
	
	#region data operation
	/// <summary>
	/// The emoji-processed text is used only for the SOS check; the stored message is pInfo as
	/// received. Each type's log drops its oldest entry once it holds 150.
	/// </summary>
	public void executeDataFromChat(ChatReceive pInfo)
	{
        // to deal with emoji
        string chatText = EmojiManager.processText(pInfo.msg);

        // When world help is blocked, SOS content from other players is dropped before it is
        // stored or broadcast. The player's own SOS messages and ones with no characterShow get
        // through.
        if (DHUtils.CheckIfSOSContent(chatText) && DHChatWindowController.instance.blockWorldHelp)
        {
            if (pInfo.characterShow != null && pInfo.characterShow.cid != DHMain.playerFunction.cid)
            {
                return;
            }
        }
		
		if (allChatDatas.ContainsKey (pInfo.type)) {
			if (allChatDatas [pInfo.type].Count >= 150) {
				allChatDatas [pInfo.type].RemoveAt(0);
			}
            ChatMsg tmp = new ChatMsg();
            // Non-private messages are marked as the player's own by sender cid. Private ones
            // compare characterShow.teamId with the player's cid instead. Own messages never start
            // as unread.
            if (pInfo.type != (int)DHChatWindowController.ChatType.Private)
            {
                tmp.isNew = pInfo.characterShow.cid == DHMain.playerFunction.cid ? false : true;
                tmp.isMy = pInfo.characterShow.cid == DHMain.playerFunction.cid ? true : false;
            }
            else
            {
                tmp.isNew = pInfo.characterShow.teamId == DHMain.playerFunction.cid ? false : true;
                tmp.isMy = pInfo.characterShow.teamId == DHMain.playerFunction.cid ? true : false;
            }
            tmp.msg = pInfo;
			allChatDatas [pInfo.type].Add (tmp);
		} else {
			List<ChatMsg> tmpArr = new List<ChatMsg>();
			ChatMsg data = new ChatMsg();
			if (pInfo.type != (int)DHChatWindowController.ChatType.Private)
            {
                data.isNew = pInfo.characterShow.cid == DHMain.playerFunction.cid ? false : true;
                data.isMy = pInfo.characterShow.cid == DHMain.playerFunction.cid ? true : false;
            }
            else
            {
                data.isNew = pInfo.characterShow.teamId == DHMain.playerFunction.cid ? false : true;
                data.isMy = pInfo.characterShow.teamId == DHMain.playerFunction.cid ? true : false;
            }
            data.msg = pInfo;
            tmpArr.Add(data);
			allChatDatas.Add (pInfo.type, tmpArr);
		}

		Messenger.Broadcast<ChatReceive> ("DelegateChatReceived", pInfo);
	}
	
	/// <summary>
	/// One stored chat line: the received message plus whether the local player sent it and whether
	/// it is still unread.
	/// </summary>
	public class ChatMsg
	{
		public bool isMy = false;
		public bool isNew = false;
		public ChatReceive msg = null;
	}

    /// <summary>
    /// Stores a message the player typed, with the same 150-entry cap, no broadcast, and isMy and
    /// isNew left as the caller set them.
    /// </summary>
    public void executeDataFromMyInput(ChatMsg pInfo)
    {
        if (allChatDatas.ContainsKey(pInfo.msg.type))
        {
            if (allChatDatas[pInfo.msg.type].Count >= 150)
            {
                allChatDatas[pInfo.msg.type].RemoveAt(0);
            }
            allChatDatas[pInfo.msg.type].Add(pInfo);
        }
        else
        {
            List<ChatMsg> tmpArr = new List<ChatMsg>();
            tmpArr.Add(pInfo);
            allChatDatas.Add(pInfo.msg.type, tmpArr);
        }
    }

    // parser system msgs
    public void executeDataForSystemMsg(ChatSystemMsg pInfo)
    {
        List<Hashtable> allPROChatSystemMsg = new List<Hashtable>();
        for (int i = 0; i < pInfo.msg.Count; i++)
        {
            Hashtable tmp = parserSystemContent(pInfo.msg[i]);
            if (tmp != null)
            {
                allPROChatSystemMsg.Add(tmp);
            }
        }
        for (int i = 0; i < allPROChatSystemMsg.Count; i++)
        {
            if (allPROChatSystemMsg[i].ContainsKey("t"))
            {
                if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_NEW_FRIEND)
                {
                    addSystemMsg_NewFriendRequest((long)allPROChatSystemMsg[i]["c"], (string)allPROChatSystemMsg[i]["n"]);
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_UNION_APPLY_REQUEST)
                {
                    addSystemMsg_NewUnionApplier((long)allPROChatSystemMsg[i]["c"], (string)allPROChatSystemMsg[i]["n"],0);
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_COMMON)
                {
                    // For SYSTEM_COMMON, the "n" text is shown as it is, without a localized
                    // template.
                    addSystemMsg_Common((string)allPROChatSystemMsg[i]["n"]);
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_COMMON_BOTH_FRIEND)
                {
                    addSystemMsg_Common(string.Format(Localization.instance.Get("Chat_System_Both_Friend_Notice"), (string)allPROChatSystemMsg[i]["n"]));
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_UNION_BE_AGREE_IN)
                {
                    addSystemMsg_Common(string.Format(Localization.GetValue("Social_System_Union_Be_Agree_In"), (string)allPROChatSystemMsg[i]["n"]));
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_UNION_BE_KICKED)
                {  
                    addSystemMsg_Common(Localization.GetValue("Social_System_Union_Be_Kicked"));
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_UNION_SOMEONE_QUIT)
                {
                    addSystemMsg_Common(string.Format(Localization.GetValue("Social_System_Union_Someone_Quit"), (string)allPROChatSystemMsg[i]["n"]));
                }
                else if ((int)allPROChatSystemMsg[i]["t"] == (int)MSG_TYPE.SYSTEM_UNION_DESTROY)
                {
                    addSystemMsg_Common(Localization.GetValue("Social_System_Union_Destroy"));
                }
            }
        }
    }
    /// <summary>
    /// Prefix of the PlayerPrefs keys, made per player by adding the cid. Example: cid 42 and slot
    /// 3 give the key "SMG423". Without playerFunction only "SMG" is used.
    /// </summary>
    private static string CachedSystemMsgKey
    {
        get
        {
            if (DHMain.playerFunction != null)
            {
				return string.Format("SMG{0}", DHMain.playerFunction.cid);
            }
			return "SMG";
        }
    }

    /// <summary>
    /// First deletes all 50 slots, so notices removed in memory disappear on disk, then writes each
    /// notice's content to the slot of its list index. Only the text is saved; type, state and cid
    /// are not.
    /// </summary>
    public void SaveSystemMsg()
    {
        for (int i = 0; i < 50; i++)
        {
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(CachedSystemMsgKey + i)))
            {
                PlayerPrefs.DeleteKey(CachedSystemMsgKey + i);
            }
		}
        for (int i = 0; i < allSystemMsg.Count; i++)
        {
            if (allSystemMsg[i].ContainsKey("content"))
            {
                PlayerPrefs.SetString(CachedSystemMsgKey + i, (string)allSystemMsg[i]["content"]); 
            }
		}
    }

    /// <summary>
    /// Every saved text comes back as a SYSTEM_COMMON notice already marked Old, so restored
    /// notices do not count as unread. Entries are appended without the 50-entry check, but there
    /// are at most 50 slots.
    /// </summary>
    public void LoadSystemMsg()
    {
        for (int i = 0; i < 50; i++)
        {
            string info = PlayerPrefs.GetString(CachedSystemMsgKey + i);

            if (!string.IsNullOrEmpty(info))
            {
                Hashtable tmp = new Hashtable();
                tmp.Add("type", MSG_TYPE.SYSTEM_COMMON);
                tmp.Add("process", MSG_PROCESS.Old);
                tmp.Add("content", info);
                allSystemMsg.Add(tmp);
                
            }
        }
    }
    /// <summary>
    /// Reads a compact notice: the letters t, c, i, m and g are each followed by digits and stored
    /// as numbers under that letter; 'n' or '|' takes the rest of the string as "n" and ends
    /// parsing. Any other character is skipped. Example: "t30c77nAnna" gives t=30, c=77, n="Anna".
    /// </summary>
    public Hashtable parserSystemContent(string pStr)
    {
        Hashtable tmp = new Hashtable();
        // stop is never set, so the loop ends only at the break after "n" or at the null return.
        bool stop = false;
        int curIndex = 0;
        string tmpStr = string.Empty;
        do
        {
                // get type
                if (pStr[curIndex] == 't')
                {
                    curIndex++;
                    tmpStr = string.Empty;
                    while (pStr[curIndex] >= '0' && pStr[curIndex] <= '9')
                    {
                        tmpStr += pStr[curIndex];
                        curIndex++;
                    }
                    tmp.Add("t", DHUtils.ParseInt(tmpStr));
                }
                else if (pStr[curIndex] == 'c')
                {
                    curIndex++;
                    tmpStr = string.Empty;
                    while (pStr[curIndex] >= '0' && pStr[curIndex] <= '9')
                    {
                        tmpStr += pStr[curIndex];
                        curIndex++;
                    }
                    tmp.Add("c", DHUtils.ParseLong(tmpStr));
                }
                else if (pStr[curIndex] == 'i')
                {
                    curIndex++;
                    tmpStr = string.Empty;
                    while (pStr[curIndex] >= '0' && pStr[curIndex] <= '9')
                    {
                        tmpStr += pStr[curIndex];
                        curIndex++;
                    }
                    tmp.Add("i", DHUtils.ParseInt(tmpStr));
                }
                else if (pStr[curIndex] == 'm')
                {
                    curIndex++;
                    tmpStr = string.Empty;
                    while (pStr[curIndex] >= '0' && pStr[curIndex] <= '9')
                    {
                            tmpStr += pStr[curIndex];
                            curIndex++;
                    }

                    tmp.Add("m", DHUtils.ParseInt(tmpStr));
                }
                else if (pStr[curIndex] == 'g')
                {
                    curIndex++;
                    tmpStr = string.Empty;
                    while (pStr[curIndex] >= '0' && pStr[curIndex] <= '9')
                    {
                        tmpStr += pStr[curIndex];
                        curIndex++;
                    }
                    tmp.Add("g", DHUtils.ParseLong(tmpStr));
                }
                else if (pStr[curIndex] == 'n' || pStr[curIndex] == '|')
                {
                    curIndex++;
                    tmpStr = pStr.Substring(curIndex, pStr.Length - curIndex);
                    tmp.Add("n", tmpStr);
                    break;
                }
                else
                {
                    curIndex++;
                }
                // Reaching the end before any 'n' or '|' rejects the whole string. Example: "t50x"
                // reads t=50, skips 'x', reaches index 4 of 4 and returns null.
                if (curIndex >= pStr.Length)
                {
                    return null;
                }
        } while (!stop);

        return tmp;
    }
	#endregion
}
