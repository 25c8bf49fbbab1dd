/*
 * Runs the in-town social window, which has a friends tab listing friends and online players and a
 * guild tab with a guild list page and a guild member page. It also decodes a wide range of
 * network responses, including arena, ranking, activity, follis and hero battle ones that it
 * forwards to other windows. Each list clones a small number of rows from hidden templates. An
 * NGUIDynamicDraggableItem driven by a per-frame coroutine then rebinds those pooled rows to data
 * indices in DHSocialDataController's dictionaries as the player scrolls. Data arrives through
 * NetWorkMsgProc, which either stores it in DHSocialDataController or rebroadcasts it through
 * Messenger, and the refresh listeners registered in OnEnable rebuild the pages. Pull-to-refresh
 * coroutines watch the scroll bars and send list requests, and their running flags make sure each
 * pull sends one request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every public Transform, label, table and template field below is dereferenced without a null
/// check in init, the open methods or the refresh methods, so each must be assigned on the
/// component before Start runs.
/// </summary>
public class DHSocialWindowController : MonoBehaviour
{
    /// <summary>
    /// Built by UpdateCheckSocialFriendPosition and null until that coroutine has run once.
    /// refreshSocialWindow checks it for null before calling Refresh, so data changes before the
    /// first build are ignored here.
    /// </summary>
    private NGUIDynamicDraggableItem friendDynamicList;
    /// <summary>
    /// Built by the same coroutine as friendDynamicList, using the same anchor and row height but
    /// the online count and refresh delegates. It is null until that coroutine first runs.
    /// </summary>
    private NGUIDynamicDraggableItem onlineDynamicList;
    /// <summary>
    /// The member of m_CurrentUnionDetail whose cid equals its guildOwnerCid, set in
    /// refreshUnionPlayers. It is null when no detail is cached or the owner is not among the
    /// members, and refreshUnionPlayers then stops before building any rows.
    /// </summary>
    private Cmd.CharacterShow m_CurrentUnionDetailMaster;
    /// <summary>
    /// Member list response for the guild whose page is showing, taken from DHSocialDataController.
    /// SortUnionDetail reorders its characterShow and lastOnline lists in place, so the master sits
    /// at index 0 and the row delegates can read by index.
    /// </summary>
    private Cmd.GuildMemberGetListRsp m_CurrentUnionDetail;

    /// <summary>
    /// Assigned in init. Static code such as AddFriendByName and several network handlers use it to
    /// parent warnings under this window, so those calls need this component to have started.
    /// </summary>
    public static DHSocialWindowController instance;
    /// <summary>
    /// Hidden in init and cloned by createFriendIcon, createOnlineIcon and createEmptyIcon. The
    /// template must carry a DHSocialItemIconController, because each clone reads that component
    /// without a null check.
    /// </summary>
    public GameObject templateItem;

    /// <summary>
    /// Its active state counts as the window being open. OnOpened and OnClosed toggle it, and most
    /// refresh and running-check methods return early or report false while it is hidden.
    /// </summary>
    public Transform rootOfWindow;
    /// <summary>
    /// The friends tab. Its active state gates refreshSocialWindow, the friend and online dynamic
    /// lists and the delayed tutorial call, and OnFriendsActivate sets it from the checkbox.
    /// </summary>
    public Transform rootOfFriendTap;
    public Transform rootOfUnionTap;

    /// <summary>
    /// Panel for finding a friend by name. OnSearchFriend shows it and sets isOpenSearchId, and
    /// OnCloseSearchPanel hides it and clears both the input and the flag.
    /// </summary>
    public Transform rootOfSearchPanel;
    /// <summary>
    /// Panel for the guild search by name. It is shown and hidden together with clearing
    /// inputOfSearchUnionId.
    /// </summary>
    public Transform rootOfSearchUnionPanel;
    /// <summary>
    /// Guild creation panel. OnUnionCrate opens it with a fresh tip and an empty name, and both
    /// OnCloseCreateUnionPanel and a failed level check close it.
    /// </summary>
    public Transform rootOfCreateUnionPanel;

    /// <summary>
    /// Guild list page. openUnionListPage and the member page openers make it or rootOfUnionPlayers
    /// active, and refreshUnionListPage returns early unless this page is active.
    /// </summary>
    public Transform rootOfUnionList;
    /// <summary>
    /// Guild member page. refreshUnionPlayers builds rows only while this page and the window are
    /// active in the hierarchy.
    /// </summary>
    public Transform rootOfUnionPlayers;

    /// <summary>
    /// Hidden while another character's profile is showing and shown again when that profile
    /// closes, through the two Messenger delegates at the end of the class.
    /// </summary>
    public UILabel labelOfFriendsTitle;

    //using keyborad
    public DHSocialTradeKeyboardCtr keyborad;
    /// <summary>
    /// The friend name typed here is what OnSearchConfim passes to AddFriendByName. It is cleared
    /// both when the search panel opens and when it closes.
    /// </summary>
    public UIInput inputOfSearchFriendId;
    /// <summary>
    /// DelegateHandleSearchIdInput writes each value from the numeric keyboard into this label as
    /// text.
    /// </summary>
    private UILabel labelOfInputFriendId;
    public UILabel labelOfplayerLV;
    public UILabel labelOfplayerMoney;
    public UILabel labelOfplayerCrystal;

    /// <summary>
    /// Set true by OnOpened and OnOpenedForOtherPCUnionDetailPage and false by OnClosed. While
    /// false, OnFriendsActivate ignores checkbox toggles.
    /// </summary>
    private bool isStartCheckingCommonValue;

    /// <summary>
    /// Reset to checked by OnClosed before the lists are destroyed, so the friends tab is the
    /// selected one on the next opening.
    /// </summary>
    public UICheckbox cbFriends;

    /// <summary>
    /// Parent of every friend and empty friend icon. It is sorted by child name, which is the
    /// creation index.
    /// </summary>
    public UITable tableOfFriends;
    /// <summary>
    /// refreshSocialWindow calls ResetPosition on this panel after rebuilding the friend table, so
    /// the view returns to the top.
    /// </summary>
    public UIDraggablePanel draggablePanelOfFriends;
    /// <summary>
    /// Hidden in init. Nothing here shows it again.
    /// </summary>
    public GameObject buttonOfNewFriendsNotice;

    /// <summary>
    /// Anchor handed to both the friend and the online NGUIDynamicDraggableItem, which also share
    /// the row height 93.46724 and a column count of 1.
    /// </summary>
    public Transform transOfDynamicFriendPosition;

    /// <summary>
    /// Parent of online and empty online icons. refreshSocialWindow rebuilds it only while it holds
    /// 6 or fewer icons.
    /// </summary>
    public UITable tableOfOnline;
    /// <summary>
    /// Its vertical scroll bar drives CoroutineCheckIfUpdateOnline, which uses the bar's size and
    /// scroll value to detect pulls at either end.
    /// </summary>
    public UIDraggablePanel draggablePanelOfOnline;
    /// <summary>
    /// Tip shown while pulling down at the top of the online list. Its alpha rises toward 1 as the
    /// pull nears the reload threshold and is set to 0 when the reload fires.
    /// </summary>
    public UIPanel onlineDragDownTip;
    /// <summary>
    /// Tip shown while pulling up at the bottom of the online list, faded in and reset to 0 in the
    /// same way as onlineDragDownTip.
    /// </summary>
    public UIPanel onlineDragUpTip;

    /// <summary>
    /// Counter that names friend, online and empty icons and is passed to them as their data index.
    /// It is reset to 0 before each table is built, so friend and online icons both start at 0.
    /// </summary>
    private int m_CurrentInstanceIndex;

    /// <summary>
    /// Returned by DHSocialDataController.create in init. IsFirstTime and the attention list data
    /// are read through it, while other code uses the static DHSocialDataController.instance.
    /// </summary>
    private DHSocialDataController socialDataCtr;
    /// <summary>
    /// Every icon cloned into the friends table, in creation order. clearFriendsObjects destroys
    /// and empties it, and it is also the item pool given to friendDynamicList.
    /// </summary>
    private List<IDynamicDraggableItem> allFriendsObjects = new List<IDynamicDraggableItem>();
    /// <summary>
    /// Every icon cloned into the online table, in creation order, and the item pool given to
    /// onlineDynamicList. GetFirstOnline scans it for the first non-placeholder icon.
    /// </summary>
    private List<IDynamicDraggableItem> allOnlinesObjects = new List<IDynamicDraggableItem>();

    /// <summary>
    /// True while CoroutineCheckIfUpdateOnline is looping. getSocialAttention and OnClosed set it
    /// false, and refreshSocialWindow starts the coroutine only while it is false.
    /// </summary>
    private bool isRunningCheckingUpdateOnlines = false;
    /// <summary>
    /// True while CoroutineCheckIfUpdateUnionList is looping. getUnionList and
    /// clearUnionListObjects set it false, and refreshUnionListPage starts the coroutine only while
    /// it is false.
    /// </summary>
    private bool isRunningCheckingUpdateUnionList = false;

    /// <summary>
    /// Each cid passed to DoAddFriend, kept once per cid. This class only adds to it.
    /// </summary>
    private List<Cmd.CharAttention> mQuicklyAddFriends = new List<Cmd.CharAttention>();

    /// <summary>
    /// True while the friend search panel is open. IsOpenSearchId exposes it read-only.
    /// </summary>
    private bool isOpenSearchId;

    /**
     * ======ADD UNUNION=======
     * */
    public GameObject templateUnionListItem;
    /// <summary>
    /// Parent of union list rows. createUnionListItem repositions it after each row is added.
    /// </summary>
    public UITable tableOfUnionList;
    public UIDraggablePanel draggablePanelOfUnionList;
    /// <summary>
    /// Holds the guild name that OnSearchUnionConfim sends. Empty text sends nothing.
    /// </summary>
    public UIInput inputOfSearchUnionId;
    /// <summary>
    /// DelegateHandleSearchUnionInput writes each value from the numeric keyboard into this label.
    /// </summary>
    private UILabel labelOfSearchUnionID;
    /// <summary>
    /// Pull-down tip of the union list. CoroutineCheckIfUpdateUnionList fades it in and resets it
    /// to 0 when it reloads.
    /// </summary>
    public UIPanel unionListDragDownTip;
    public UIPanel unionListDragUpTip;

    /// <summary>
    /// Starts with the value set on the component. The guild list response then replaces it with
    /// the server's createLevel, and both the create tip and checkIfICanCreateUnion read it.
    /// </summary>
    public int createUnionLevelLimit;
    public UILabel labelOfCreateUnionTip;
    /// <summary>
    /// OnUnionCrate empties it and caps it at 15 characters. checkIfICanCreateUnion strips symbols
    /// from its text before checking the length.
    /// </summary>
    public UIInput inputOfCreateUnionName;

    /// <summary>
    /// Hidden in init and cloned by createUnionPlayerItem. Each clone must carry a
    /// DHSocialUnionPlayerItemCtr.
    /// </summary>
    public GameObject templateUnionPlayerItem;
    public UITable tableOfUnionPlayers;
    public UIDraggablePanel draggablePanelOfUnionPlayers;
    /// <summary>
    /// Anchor shared by the union list and union member dynamic lists, which differ in row height
    /// and column count.
    /// </summary>
    public Transform bottomPosOfUnionPlayersPanel;

    /// <summary>
    /// Set by the three member page openers just before refreshUnionPlayers reads it to decide
    /// which buttons to show. NONE is the field's default value and is set nowhere else.
    /// </summary>
    public UnionPlayersType curUnionPlayersType;

    /// <summary>
    /// This label and the other guild labels below are emptied by clearUnionPlayersObject.
    /// refreshUnionPlayers refills only the name, ID and master name.
    /// </summary>
    public UILabel labelOfMyUnionName;
    public UILabel labelOfMyUnionID;
    public UILabel labelOfUnionMasterName;
    public UILabel labelOfUnionMemberCount;
    public UILabel labelOfUnionBilling;
    public UILabel labelOfUnionScore;

    /// <summary>
    /// Shown only for the player's own guild when checkIfHasUnionNotice reports a new applier. Each
    /// time it is shown, a UIButtonMessage pointing at OnChatSystem is added to it.
    /// </summary>
    public GameObject buttonOfUnionMasterNotice;

    /// <summary>
    /// The three member page buttons are shared by every page type. refreshUnionPlayers and
    /// specialCheckUnionDetailMiddleApplyButton rewrite their UIButtonMessage functionName and
    /// label, so a single button can trigger delete, quit, chat or apply.
    /// </summary>
    public GameObject buttonOfUnionPlayersLeft;
    public GameObject buttonOfUnionPlayersMiddle;
    public GameObject buttonOfUnionPlayersRight;

    /// <summary>
    /// Every cloned union list row, used as the pool for the union list dynamic list.
    /// GetFirstUnionListItem reads its first entry.
    /// </summary>
    private List<IDynamicDraggableItem> allUnionListItems = new List<IDynamicDraggableItem>();
    /// <summary>
    /// Static counter shared by union list rows and union member rows for naming and indexing.
    /// refreshUnionListPage and refreshUnionPlayers each reset it to 0 before building.
    /// </summary>
    private static int m_CurrentUnionDetailInstanceIndex = 0;
    /// <summary>
    /// Pairs a member's CharacterShow with its lastOnline value, so SortUnionDetail can group and
    /// sort both together before writing them back as two parallel lists.
    /// </summary>
    public class UnionDetailItem
    {
        public Cmd.CharacterShow cs;
        /// <summary>
        /// Copied from GuildMemberGetListRsp.lastOnline at the same index, or 0 when that list is
        /// shorter. A value of 0 puts the member in the first group after the master.
        /// </summary>
        public int lastOnline;

        /// <summary>
        /// The private constructor leaves create as the only way to build an instance.
        /// </summary>
        private UnionDetailItem() { }

        /// <summary>
        /// Stores both values as given. A null pCs is kept, and it would fail later when the level
        /// comparer reads p_lv.
        /// </summary>
        public static UnionDetailItem create(Cmd.CharacterShow pCs, int pLastOnline)
        {
            return new UnionDetailItem()
            {
                cs = pCs,
                lastOnline = pLastOnline
            };
        }
    }

    /// <summary>
    /// Cloned union member rows, in creation order. This is the pool for the union member dynamic
    /// list, and clearUnionPlayersObject empties it.
    /// </summary>
    private List<IDynamicDraggableItem> allUnionPlayers = new List<IDynamicDraggableItem>();


    /// <summary>
    /// MyUnion comes from openMyUnionPage, OtherUnion from openOtherPCUnionPage and UnionList from
    /// openOtherUnionPageFromUnionList. refreshUnionPlayers branches on these three to set up the
    /// buttons.
    /// </summary>
    public enum UnionPlayersType
    {
        NONE, MyUnion, OtherUnion, UnionList
    }

    /// <summary>
    /// True from OnOpenedForOtherPCUnionDetailPage until refreshUnionPlayers finishes building a
    /// page. OnOpened clears it. While true, OnFriendsActivate ignores tab toggles.
    /// </summary>
    private bool isShowOtherPCUnionDetail;

    /// <summary>
    /// Both the friend and online dynamic lists use this running check, so both pause whenever the
    /// window or the friends tab is hidden.
    /// </summary>
    private bool delegateSocialFriendsDynamicItemRunningCheck()
    {
        return rootOfWindow.gameObject.activeSelf && rootOfFriendTap.gameObject.activeSelf;
    }

    /// <summary>
    /// Used as the friend list's IntDelegate, so the dynamic list is given the last index it may
    /// ask RefreshSocialMyFriendDataDelegate to bind.
    /// </summary>
    private int delegateSocialMyFriendGetCount()
    {
        // Returns the highest valid data index, not the count. For example, 5 friends gives 4. An
        // empty dictionary gives -1, while a null one gives 0.
        return DHSocialDataController.instance.allFriends != null
                ? DHSocialDataController.instance.allFriends.Count - 1
                        : 0;
    }

    /// <summary>
    /// Same convention as the friend count: 3 online players give 2, an empty dictionary gives -1
    /// and a null one gives 0.
    /// </summary>
    private int delegateSocialOnlineGetCount()
    {
        return DHSocialDataController.instance.allOnlines != null
                ? DHSocialDataController.instance.allOnlines.Count - 1
                        : 0;
    }

    /// <summary>
    /// Called by onlineDynamicList with a pooled icon and the data index it should now show. The
    /// cast needs the pool to hold only DHSocialItemIconController items, which the create methods
    /// ensure.
    /// </summary>
    private void RefreshSocialOnlineDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        DHSocialItemIconController dhSocialItemIconController = (DHSocialItemIconController)pItem;
        // Reaches item pDataIndex by walking the dictionary's values in enumeration order, so
        // every refresh costs O(n). The order is not guaranteed to be insertion order, but it does
        // not change while the dictionary is unchanged. An index past the end renders an empty
        // slot (null data).
        Dictionary<long, Cmd.CharAttention>.ValueCollection valueColl
                = DHSocialDataController.instance.allOnlines.Values;
        int currentIndex = 0;
        bool hasContent = false;
        foreach (Cmd.CharAttention charAttent in valueColl)
        {
            if (currentIndex == pDataIndex)
            {
                hasContent = true;
                dhSocialItemIconController.createWithOnline(charAttent,
                    pDataIndex);
                break;
            }
            currentIndex++;
        }
        // Reached when the loop passed the end without a match, including the case of an empty
        // dictionary, so the icon is cleared instead of keeping stale data.
        if (!hasContent)
        {
            dhSocialItemIconController.createWithOnline(null, pDataIndex);
        }
    }

    /// <summary>
    /// Same walk as RefreshSocialOnlineDataDelegate, but over allFriends and bound with
    /// createWithFriend. With friends A, B and C in enumeration order, index 1 binds B and index 3
    /// binds null.
    /// </summary>
    private void RefreshSocialMyFriendDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        DHSocialItemIconController dhSocialItemIconController = (DHSocialItemIconController)pItem;
        Dictionary<long, Cmd.CharAttention>.ValueCollection valueColl
                = DHSocialDataController.instance.allFriends.Values;
        int currentIndex = 0;
        bool hasContent = false;
        foreach (Cmd.CharAttention charAttent in valueColl)
        {
            if (currentIndex == pDataIndex)
            {
                hasContent = true;
                dhSocialItemIconController.createWithFriend(charAttent,
                    pDataIndex);
                break;
            }
            currentIndex++;
        }
        if (!hasContent)
        {
            dhSocialItemIconController.createWithFriend(null, pDataIndex);
        }
    }

    /// <summary>
    /// Started and stopped by name. The string overload of StartCoroutine is the only form that
    /// StopCoroutine(string) can stop, so keep both names matching the method.
    /// </summary>
    private void StartRunningDynamicSocialFriend(bool isActive)
    {
        if (isActive)
        {
            StartCoroutine("UpdateCheckSocialFriendPosition");
        }
        else
        {
            StopCoroutine("UpdateCheckSocialFriendPosition");
        }
    }

    /// <summary>
    /// Each start builds new dynamic list objects and overwrites friendDynamicList and
    /// onlineDynamicList, so a Refresh call after a restart acts on the new pair.
    /// </summary>
    private IEnumerator UpdateCheckSocialFriendPosition()
    {
        // Friend and online lists share one anchor transform and row height, and both use
        // delegateSocialFriendsDynamicItemRunningCheck. They run only while the window and the
        // friends tab are active.
        friendDynamicList = NGUIDynamicDraggableItem.create(allFriendsObjects,
                transOfDynamicFriendPosition,
                93.46724f, 1,
                new NGUIDynamicDraggableItem.BoolDelegate(
                        delegateSocialFriendsDynamicItemRunningCheck),
                new NGUIDynamicDraggableItem.IntDelegate(
                        delegateSocialMyFriendGetCount),
                new NGUIDynamicDraggableItem.RefreshDataDelegate(
                        RefreshSocialMyFriendDataDelegate));

        onlineDynamicList = NGUIDynamicDraggableItem.create(allOnlinesObjects,
                transOfDynamicFriendPosition,
                93.46724f,
                1,
                new NGUIDynamicDraggableItem.BoolDelegate(
                        delegateSocialFriendsDynamicItemRunningCheck),
                new NGUIDynamicDraggableItem.IntDelegate(
                        delegateSocialOnlineGetCount),
                new NGUIDynamicDraggableItem.RefreshDataDelegate(
                        RefreshSocialOnlineDataDelegate));

        // Runs one step per frame until StopCoroutine is called. The loop never ends on its own.
        while (true)
        {
            // The yield comes before Running, so the first Running call happens one frame after
            // both lists are created.
            yield return null;
            friendDynamicList.Running();
            // Both lists advance in the same frame, with the friend list first. Each one checks
            // the shared running delegate itself.
            onlineDynamicList.Running();
        }
    }

    /// <summary>
    /// Unlike the friend check, this one also needs allGuilds to be non-null, because
    /// RefreshUnionListDataDelegate reads allGuilds.Values directly.
    /// </summary>
    private bool delegateUnionListDynamicItemRunningCheck()
    {
        return DHSocialDataController.instance.allGuilds != null
                && rootOfUnionList.gameObject.activeSelf;
    }

    /// <summary>
    /// Last valid index of allGuilds, the same as the friend version. For example, 12 guilds give
    /// 11.
    /// </summary>
    private int delegateUnionListGetCount()
    {
        return DHSocialDataController.instance.allGuilds != null
                ? DHSocialDataController.instance.allGuilds.Count - 1
                        : 0;
    }

    /// <summary>
    /// Called by the union list dynamic list. The pool must contain only DHSocialUnionListItemCtr
    /// rows, as built by createUnionListItem.
    /// </summary>
    private void RefreshUnionListDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        DHSocialUnionListItemCtr dhUnionListItemCtr = (DHSocialUnionListItemCtr)pItem;
        Dictionary<int, Cmd.GuildDetail>.ValueCollection valueColl
                = DHSocialDataController.instance.allGuilds.Values;
        int currentIndex = 0;
        // Unlike the friend and online refresh, an index past the end leaves the item as it was.
        foreach (Cmd.GuildDetail charAttent in valueColl)
        {
            if (currentIndex == pDataIndex)
            {
                dhUnionListItemCtr.setInfo(charAttent, pDataIndex);
                break;
            }
            currentIndex++;
        }
    }

    /// <summary>
    /// Starts and stops by name for the same reason as StartRunningDynamicSocialFriend. The string
    /// must match UpdateCheckUnionListPosition exactly.
    /// </summary>
    private void StartRunningDynamicUnionList(bool isActive)
    {
        if (isActive)
        {
            StartCoroutine("UpdateCheckUnionListPosition");
        }
        else
        {
            StopCoroutine("UpdateCheckUnionListPosition");
        }
    }

    /// <summary>
    /// The list object lives only in this coroutine's local variable, so no other method can call
    /// Refresh on it. Stopping the coroutine drops it.
    /// </summary>
    private IEnumerator UpdateCheckUnionListPosition()
    {
        // Union list rows use their own row height and a column count of 3, anchored to
        // bottomPosOfUnionPlayersPanel.
        NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(allUnionListItems,
                bottomPosOfUnionPlayersPanel,
                96.40237f,
                3,
                new NGUIDynamicDraggableItem.BoolDelegate(
                        delegateUnionListDynamicItemRunningCheck),
                new NGUIDynamicDraggableItem.IntDelegate(
                        delegateUnionListGetCount),
                new NGUIDynamicDraggableItem.RefreshDataDelegate(
                        RefreshUnionListDataDelegate));

        while (true)
        {
            yield return null;
            temp.Running();
        }
    }

    /// <summary>
    /// Rebuilds the parallel characterShow/lastOnline lists in place: the master first, then
    /// members whose lastOnline is 0, then everyone else, each group by level, highest first. For
    /// example, master L20 plus A(L5, 0), B(L9, 0) and C(L30, 3600) becomes master, B, A, C.
    /// pMasterId must be among the members, because the master item is dereferenced below.
    /// </summary>
    private Cmd.GuildMemberGetListRsp SortUnionDetail(Cmd.GuildMemberGetListRsp pInfo, long pMasterId)
    {
        // Stays null until the member whose cid equals pMasterId is found. If several members
        // share that cid, the last one wins.
        UnionDetailItem masterUnionDetailItem = null;
        List<UnionDetailItem> otherUnionDetailItems = new List<UnionDetailItem>();
        for (int int32Index = 0;
                int32Index < pInfo.characterShow.Count;
                int32Index++)
        {
            // lastOnline can be shorter than characterShow. Missing entries count as 0, which puts
            // those members in the first group after the master.
            UnionDetailItem unionDetailItem = UnionDetailItem.create(pInfo.characterShow[int32Index],
                int32Index < pInfo.lastOnline.Count
                    ? pInfo.lastOnline[int32Index]
                            : 0);
            // Every member other than the master goes to otherUnionDetailItems in response order,
            // before they are split by lastOnline.
            if (pInfo.characterShow[int32Index].cid != pMasterId)
            {
                otherUnionDetailItems.Add(unionDetailItem);
            }
            else
            {
                masterUnionDetailItem = unionDetailItem;
            }
        }

        // Members whose lastOnline is 0 are collected here.
        List<UnionDetailItem> unionDetails1 = new List<UnionDetailItem>();
        // Members with any other lastOnline value, negative ones included, are collected here and
        // placed after the first group.
        List<UnionDetailItem> unionDetails2 = new List<UnionDetailItem>();
        for (int int32Index = 0;
                int32Index < otherUnionDetailItems.Count;
                int32Index++)
        {
            // The test is exactly zero, so a lastOnline of 1 already sends a member to the second
            // group.
            if (otherUnionDetailItems[int32Index].lastOnline == 0)
            {
                unionDetails1.Add(otherUnionDetailItems[int32Index]);
            }
            else
            {
                unionDetails2.Add(otherUnionDetailItems[int32Index]);
            }
        }
        // List.Sort is not stable, so members with equal level may come out in any order.
        unionDetails1.Sort(SortByLevelOfUnionDetailItem);
        unionDetails2.Sort(SortByLevelOfUnionDetailItem);

        // Both lists are cleared and refilled together so index i still refers to the same member
        // in each. RefreshDataDelegate relies on this pairing.
        pInfo.characterShow.Clear();
        pInfo.lastOnline.Clear();
        // Dereferences masterUnionDetailItem, so the method needs pMasterId to match a member.
        // refreshUnionPlayers ensures this by finding the master in the same list first.
        pInfo.characterShow.Add(masterUnionDetailItem.cs);
        pInfo.lastOnline.Add(masterUnionDetailItem.lastOnline);

        for (int int32Index = 0;
                int32Index < unionDetails1.Count;
                int32Index++)
        {
            pInfo.characterShow.Add(unionDetails1[int32Index].cs);
            pInfo.lastOnline.Add(unionDetails1[int32Index].lastOnline);
        }
        for (int int32Index = 0;
                int32Index < unionDetails2.Count;
                int32Index++)
        {
            pInfo.characterShow.Add(unionDetails2[int32Index].cs);
            pInfo.lastOnline.Add(unionDetails2[int32Index].lastOnline);
        }

        // Returns the same object it was given, after changing it in place. refreshUnionPlayers
        // ignores the return value and keeps using m_CurrentUnionDetail.
        return pInfo;
    }

    /// <summary>
    /// Sorts by level, highest first, with equal levels returning 0.
    /// </summary>
    public static int SortByLevelOfUnionDetailItem(UnionDetailItem a, UnionDetailItem b)
    {
        if (a.cs.p_lv > b.cs.p_lv)
        {
            return -1;
        }
        else if (a.cs.p_lv < b.cs.p_lv)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    private bool delegateUnionDynamicItemRunningCheck()
    {
        // All three must hold, because RefreshDataDelegate dereferences both the master and the
        // member list.
        return m_CurrentUnionDetailMaster != null
                    && m_CurrentUnionDetail != null
                    && rootOfUnionPlayers.gameObject.activeSelf;
    }

    /// <summary>
    /// Last valid member index. For example, 8 members give 7, and no detail gives 0.
    /// </summary>
    private int delegateUnionDetailGetCount()
    {
        return m_CurrentUnionDetail != null
                    ? m_CurrentUnionDetail.characterShow.Count - 1
                    : 0;
    }

    /// <summary>
    /// First argument: whether the local player is the guild master, which is the same for every
    /// row. Second argument: whether this row is the master, which after sorting is true only at
    /// index 0.
    /// </summary>
    private void RefreshDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        DHSocialUnionPlayerItemCtr dhSocialUnionPlayerItemCtr = (DHSocialUnionPlayerItemCtr)pItem;
        // Reads characterShow and lastOnline at the same index, so the two lists must stay the
        // same length and order.
        dhSocialUnionPlayerItemCtr.setInfo(DHMain.playerFunction.cid
                                                == m_CurrentUnionDetailMaster.cid ? true : false,
                m_CurrentUnionDetailMaster.cid
                            == m_CurrentUnionDetail.characterShow[pDataIndex].cid ? true : false,
                                    m_CurrentUnionDetail.characterShow[pDataIndex],
                                    m_CurrentUnionDetail.lastOnline[pDataIndex],
                                    pDataIndex);
    }

    /// <summary>
    /// Same by-name start and stop as the other dynamic list coroutines. clearUnionPlayersObject
    /// stops it, and refreshUnionPlayers starts it after building rows.
    /// </summary>
    private void StartRunningDynamicUnionDetail(bool isActive)
    {
        if (isActive)
        {
            StartCoroutine("UpdateCheckUnionDetailPosition");
        }
        else
        {
            StopCoroutine("UpdateCheckUnionDetailPosition");
        }
    }

    /// <summary>
    /// Row height 98.8993 and the same anchor as the union list, with rows bound through
    /// RefreshDataDelegate.
    /// </summary>
    private IEnumerator UpdateCheckUnionDetailPosition()
    {
        // Union member rows use a column count of 2. They run only while the master, the member
        // data and the members page are all present.
        NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(allUnionPlayers,
                bottomPosOfUnionPlayersPanel,
                98.8993f,
                2,
                new NGUIDynamicDraggableItem.BoolDelegate(
                        delegateUnionDynamicItemRunningCheck),
                new NGUIDynamicDraggableItem.IntDelegate(
                        delegateUnionDetailGetCount),
                new NGUIDynamicDraggableItem.RefreshDataDelegate(
                        RefreshDataDelegate));
        // Like the other dynamic list coroutines, this loop runs until StopCoroutine is called by
        // name.
        while (true)
        {
            yield return null;
            temp.Running();
        }
    }

    /// <summary>
    /// All setup runs here rather than in Awake. OnEnable can therefore register listeners before
    /// init has set instance or socialDataCtr.
    /// </summary>
    void Start()
    {
        init();
    }

    /// <summary>
    /// Sets instance, hides the three templates and the new friends notice, and creates the data
    /// controller. The templates stay hidden so only clones appear in the tables.
    /// </summary>
    private void init()
    {
        // The static instance is set in Start, so static helpers such as AddFriendByName need this
        // object to have started first.
        instance = this;
        // Templates are hidden, and every list item is a clone activated after Instantiate.
        templateItem.SetActive(false);
        templateUnionListItem.SetActive(false);
        templateUnionPlayerItem.SetActive(false);
        buttonOfNewFriendsNotice.SetActive(false);
        // DHSocialDataController.instance is used throughout, so create must run before any list
        // refresh.
        socialDataCtr = DHSocialDataController.create();
    }

    /// <summary>
    /// Removes a clone's own UIPanel, if it has one, so the clone is drawn by the list's panel.
    /// Without a UIPanel the method does nothing.
    /// </summary>
    private void removeUIPanel(GameObject go)
    {
        UIPanel panel = go.GetComponent<UIPanel>();
        if (panel)
        {
            // Destroy is deferred to the end of the frame, so the component is still attached for
            // the rest of the current frame.
            UnityEngine.Object.Destroy(panel);
        }
    }

    /// <summary>
    /// A guild counts only with a non-null GuildInfo, a non-zero guildId and a non-empty guildName.
    /// A null player also returns false.
    /// </summary>
    public static bool checkIfIhaveUnion()
    {
        // A missing player, missing guild info, guild id 0 or an empty guild name all return
        // false. Any other guild info returns true.
        if (DHMain.playerFunction != null)
        {
            if (DHMain.playerFunction.GuildInfo == null)
            {
                return false;
            }
            else if (DHMain.playerFunction.GuildInfo.guildId == 0
                    || string.IsNullOrEmpty(DHMain.playerFunction.GuildInfo.guildName))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// A level below createUnionLevelLimit shows a tip and closes the create panel. A bad name
    /// length only warns and leaves the panel open for correction.
    /// </summary>
    private bool checkIfICanCreateUnion()
    {
        // The level check runs first, so a player under the level limit never sees the name length
        // warning.
        if (DHMain.playerFunction.lv < createUnionLevelLimit)
        {
            DHUtils.CreateFadeOutPopupWindow(string.Format(Localization.GetValue(
                "Social_Label_Create_Union_Title_00"), createUnionLevelLimit));
            OnCloseCreateUnionPanel();
            return false;
        }
        else
        {
            // Symbols are stripped before counting, so the 2 to 15 limit applies to what remains.
            // For example, "a!b" counts as 2.
            string name = DHUtils.RemoveAllSymbols(inputOfCreateUnionName.text);
            if (name.Length < 2 || name.Length > 15)
            {
                // Uses the static instance rather than this, which is the same object once init
                // has run.
                DHUtils.showHallWarning(instance.rootOfWindow,
                    new Vector3(0, 0, -100f),
                    Localization.instance.Get("Social_Union_Create_Error_Length"),
                    Color.black, 2f, null);
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    /// <summary>
    /// Reports whether the data controller holds unseen guild applications. refreshUnionPlayers
    /// uses it to show the master notice button.
    /// </summary>
    private bool checkIfHasUnionNotice()
    {
        return DHSocialDataController.instance.checkIfContainNewMsgOfUnionApplier();
    }

    private void OnEnable()
    {
        // Every listener added here has a matching removal in OnDisable. Keep the two lists in
        // step so a disabled window never receives callbacks.
        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.AddListener("DelegateSocialDatasRefreshed",
            refreshSocialWindow);
        // Each custom event here is marked permanent right after its listener is added. The
        // Network listener is not marked.
        Messenger.MarkAsPermanent("DelegateSocialDatasRefreshed");
        Messenger.AddListener("DelegateRSPGetGuildList",
            refreshUnionListPage);
        Messenger.MarkAsPermanent("DelegateRSPGetGuildList");
        Messenger.AddListener<int>("DelegateRSPGetGuildPlayers",
            refreshUnionPlayers);
        // The guild players listener takes a guild id, and refreshUnionPlayers uses that id to
        // pick which cached member list to show.
        Messenger.MarkAsPermanent("DelegateRSPGetGuildPlayers");

        Messenger.AddListener("DelegateOpenOtherCharacterSuccess",
                DelegateOpenOtherCharacterSuccess);
        Messenger.MarkAsPermanent("DelegateOpenOtherCharacterSuccess");
        Messenger.AddListener("DelegateCloseOtherCharacterFinished",
                DelegateCloseOtherCharacterFinished);
        Messenger.MarkAsPermanent("DelegateCloseOtherCharacterFinished");

        // Broadcasting DELEGATE_NAME_CLOSE_ALL_WINDOW runs OnClosed, which returns at once when
        // the window is already hidden.
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
        Messenger.MarkAsPermanent("DELEGATE_NAME_CLOSE_ALL_WINDOW");
    }

    /// <summary>
    /// Removes the same seven listeners that OnEnable added. The permanent marks are not undone
    /// here.
    /// </summary>
    private void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.RemoveListener("DelegateSocialDatasRefreshed",
                refreshSocialWindow);
        Messenger.RemoveListener("DelegateRSPGetGuildList",
                refreshUnionListPage);
        Messenger.RemoveListener<int>("DelegateRSPGetGuildPlayers",
                refreshUnionPlayers);

        Messenger.RemoveListener("DelegateOpenOtherCharacterSuccess",
                DelegateOpenOtherCharacterSuccess);
        Messenger.RemoveListener("DelegateCloseOtherCharacterFinished",
                DelegateCloseOtherCharacterFinished);

        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
    }

    /// <summary>
    /// Builds one friend icon, binds it to pInfo at the current shared index, registers it in
    /// allFriendsObjects and names it after that index.
    /// </summary>
    private void createFriendIcon(Cmd.CharAttention pInfo)
    {
        // The clone is activated before its data is set and before it is parented under the table.
        GameObject friendIcon = Instantiate(templateItem) as GameObject;
        friendIcon.SetActive(true);
        DHSocialItemIconController dhSocialItemIconController = friendIcon.GetComponent<DHSocialItemIconController>();
        // The icon is bound before the counter advances, so the index it receives matches the name
        // given to it below.
        dhSocialItemIconController.createWithFriend(pInfo, m_CurrentInstanceIndex);
        allFriendsObjects.Add(dhSocialItemIconController);

        // Setting transform.parent keeps the world transform, which is why the local position and
        // scale are set again right after.
        friendIcon.transform.parent = tableOfFriends.transform;
        // A z of -1 places the icon in front of the table's own depth. The x and y values are
        // overwritten when the table repositions.
        friendIcon.transform.localPosition = new Vector3(0f, 0f, -1f);
        friendIcon.transform.localScale = Vector3.one;
        // The name is the index as a string, for example "3". The table sorts its children by
        // these names.
        friendIcon.name = m_CurrentInstanceIndex + string.Empty;

        m_CurrentInstanceIndex++;

        // The item gets a drag forwarder, and its own UIPanel is removed so it draws and scrolls
        // inside the list's panel.
        friendIcon.AddComponent<UIDragPanelContents>();
        removeUIPanel(friendIcon);
    }

    /// <summary>
    /// Same steps as createFriendIcon, but the icon is bound with createWithOnline, kept in
    /// allOnlinesObjects and parented under tableOfOnline.
    /// </summary>
    private void createOnlineIcon(Cmd.CharAttention pInfo)
    {
        GameObject copyGameObject = Instantiate(templateItem)
            as GameObject;
        copyGameObject.SetActive(true);
        DHSocialItemIconController dhSocialItemIconController = copyGameObject.GetComponent<DHSocialItemIconController>();
        dhSocialItemIconController.createWithOnline(pInfo, m_CurrentInstanceIndex);
        allOnlinesObjects.Add(dhSocialItemIconController);

        copyGameObject.transform.parent = tableOfOnline.transform;
        copyGameObject.transform.localPosition = new Vector3(0f, 0f, -1f);
        copyGameObject.transform.localScale = Vector3.one;
        copyGameObject.name = m_CurrentInstanceIndex + string.Empty;

        m_CurrentInstanceIndex++;

        copyGameObject.AddComponent<UIDragPanelContents>();
        removeUIPanel(copyGameObject);
    }

    /// <summary>
    /// Adds a placeholder icon bound to null data, so a short list still fills its visible rows.
    /// isFriend picks both the target list and the parent table.
    /// </summary>
    private void createEmptyIcon(bool isFriend, int pCID)
    {
        GameObject copyGameObject = Instantiate(templateItem) as GameObject;
        copyGameObject.SetActive(true);
        DHSocialItemIconController dhSocialItemIconController = copyGameObject.GetComponent<DHSocialItemIconController>();
        // The placeholder is bound with createWithOnline(null) whether it goes to the friend table
        // or the online table.
        dhSocialItemIconController.createWithOnline(null, m_CurrentInstanceIndex);
        if (isFriend)
        {
            allFriendsObjects.Add(dhSocialItemIconController);
        }
        else
        {
            allOnlinesObjects.Add(dhSocialItemIconController);
        }

        // Parenting follows the same flag as the list above, so a placeholder's table and its pool
        // always match.
        copyGameObject.transform.parent = isFriend ? tableOfFriends.transform
                                                        : tableOfOnline.transform;
        copyGameObject.transform.localPosition = new Vector3(0f, 0f, -1f);
        copyGameObject.transform.localScale = Vector3.one;
        copyGameObject.name = m_CurrentInstanceIndex + string.Empty;

        m_CurrentInstanceIndex++;

        copyGameObject.AddComponent<UIDragPanelContents>();
        removeUIPanel(copyGameObject);
    }

    private void removeFriendIcon()
    {
    }

    private void removeOnlineIcon()
    {
    }

    /// <summary>
    /// Destroys every friend icon, empties the pool and stops the shared dynamic coroutine.
    /// refreshSocialWindow calls it before rebuilding, and OnClosed calls it on closing.
    /// </summary>
    private void clearFriendsObjects()
    {
        for (int int32Index = 0;
                int32Index < allFriendsObjects.Count;
                int32Index++)
        {
            // DestroyImmediate removes the items in the same frame, so a rebuild and reposition
            // that follow do not see the old children.
            DestroyImmediate(allFriendsObjects[int32Index].IGetGameObject());
        }
        allFriendsObjects.Clear();
        // The shared friend/online dynamic coroutine stops whenever either list is cleared.
        StartRunningDynamicSocialFriend(false);
    }

    /// <summary>
    /// Same as clearFriendsObjects for the online pool. It also stops the shared friend and online
    /// coroutine.
    /// </summary>
    private void clearOnlinesObjects()
    {
        for (int int32Index = 0;
                int32Index < allOnlinesObjects.Count;
                int32Index++)
        {
            // Like the friend clear, the icons are destroyed at once so the table rebuilt in the
            // same frame holds only the new children.
            DestroyImmediate(allOnlinesObjects[int32Index].IGetGameObject());
        }
        allOnlinesObjects.Clear();
        StartRunningDynamicSocialFriend(false);
    }

    /// <summary>
    /// Destroys all union list rows and stops both the pull check and the union list dynamic
    /// coroutine. openMyUnionPage and openOtherPCUnionPage call it before hiding the list page.
    /// </summary>
    private void clearUnionListObjects()
    {
        // Stops the pull-to-refresh check before its items are destroyed.
        if (isRunningCheckingUpdateUnionList)
        {
            isRunningCheckingUpdateUnionList = false;
            StopCoroutine("CoroutineCheckIfUpdateUnionList");
        }

        for (int int32Index = 0;
                int32Index < allUnionListItems.Count;
                int32Index++)
        {
            // DestroyImmediate is used so rows rebuilt later in the same frame are the only
            // children the table sees.
            DestroyImmediate(allUnionListItems[int32Index].IGetGameObject());
        }
        allUnionListItems.Clear();
        StartRunningDynamicUnionList(false);
    }

    /// <summary>
    /// Empties the guild labels, hides the master notice and destroys all member rows.
    /// refreshUnionPlayers calls it first, so a failed lookup leaves a blank page rather than
    /// another guild's data.
    /// </summary>
    private void clearUnionPlayersObject()
    {
        labelOfMyUnionID.text = string.Empty;
        labelOfMyUnionName.text = string.Empty;
        labelOfUnionMasterName.text = string.Empty;
        labelOfUnionMemberCount.text = string.Empty;
        labelOfUnionBilling.text = string.Empty;
        labelOfUnionScore.text = string.Empty;
        // The notice button is hidden here and shown again only by the own-guild branch of
        // refreshUnionPlayers.
        buttonOfUnionMasterNotice.SetActive(false);

        for (int int32Index = 0;
                int32Index < allUnionPlayers.Count;
                int32Index++)
        {
            // Destroyed items can already be gone, which Unity reports as null.
            if (allUnionPlayers[int32Index].IGetGameObject() != null)
            {
                DestroyImmediate(allUnionPlayers[int32Index].IGetGameObject());
            }
        }
        allUnionPlayers.Clear();
        // Stops the member dynamic coroutine so it does not rebind rows that were just destroyed.
        StartRunningDynamicUnionDetail(false);
    }

    /// <summary>
    /// Listener for the Network event. Each case deserializes node.msg into a newly created
    /// protobuf object of the type that message carries, and then stores it, relays it or calls the
    /// window that handles it.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        // Unlisted message types fall to the empty default case and are ignored.
        MsgNode.E_CMD type = (MsgNode.E_CMD)node.msgType;
        switch(type)
        {
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_ATTENTION_LIST:
                {
                    Cmd.AttentionRspForGetlist pInfo = new Cmd.AttentionRspForGetlist();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // The attention list feeds the data controller kept in socialDataCtr. The
                    // waiting window opened by getSocialAttention is closed afterwards.
                    socialDataCtr.executeDataFromServer(pInfo);
                    DHUtils.CloseHalfWaitingWindow();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ADD_FRIEND:
                {
                    Cmd.AttentionRspForAddFriend info = new Cmd.AttentionRspForAddFriend();
                    DHAppManager.ProtoBufDeserialize<Cmd.AttentionRspForAddFriend>(info, node.msg);
                    // The friend, block, player info and trade cases below only relay the decoded
                    // message through Messenger under the names shown. Whatever else happens
                    // depends on the listeners of those names.
                    Messenger.Broadcast<Cmd.AttentionRspForAddFriend>("DelegateAddFriendRSP",
                        info);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_FRIEND:
                {
                    Cmd.AttentionRspForDeleteFriend info = new Cmd.AttentionRspForDeleteFriend();
                    DHAppManager.ProtoBufDeserialize<Cmd.AttentionRspForDeleteFriend>(info, node.msg);
                    Messenger.Broadcast<Cmd.AttentionRspForDeleteFriend>("DelegateDeleteFriendRSP",
                        info);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_NEW_FRIEND:
                {
                    Cmd.AttentionMessageByAddFriend pInfo = new Cmd.AttentionMessageByAddFriend();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // A notice that someone added this player is relayed as DelegateNewFriendAdded
                    // without touching the local friend data here.
                    Messenger.Broadcast<Cmd.AttentionMessageByAddFriend>("DelegateNewFriendAdded",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_ADD_BLOCK:
                {
                    Cmd.AttentionRspForAddBlack pInfo = new Cmd.AttentionRspForAddBlack();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.AttentionRspForAddBlack>("DelegateRspOfAddBlock",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_DELETE_BLOCK:
                {
                    Cmd.AttentionRspForDeleteBlack pInfo = new Cmd.AttentionRspForDeleteBlack();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.AttentionRspForDeleteBlack>("DelegateRspOfDeleteBlock",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_PC_INFO:
                {
                    Cmd.SystemRspForGetPcInfo pInfo = new Cmd.SystemRspForGetPcInfo();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // Player info replies are relayed unchanged as
                    // DelegateExectueGetPCInfoFromServer.
                    Messenger.Broadcast<Cmd.SystemRspForGetPcInfo>("DelegateExectueGetPCInfoFromServer",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_STATE:
                {
                    Cmd.TradeRspForLaunch pInfo = new Cmd.TradeRspForLaunch();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // Trade launch replies and incoming trade requests use separate event names,
                    // DelegateTradeLanuch and DelegateTradeLanuchNotice.
                    Messenger.Broadcast<Cmd.TradeRspForLaunch>("DelegateTradeLanuch",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_REQUEST_TRADE:
                {
                    Cmd.TradeLaunchNotice pInfo = new Cmd.TradeLaunchNotice();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.TradeLaunchNotice>("DelegateTradeLanuchNotice",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CHANGED:
                {
                    Cmd.TradeRspForModifyGoods pInfo = new Cmd.TradeRspForModifyGoods();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // Changes to this player's own goods and to the other side's goods go to
                    // separate events, as do the own and other lock replies below.
                    Messenger.Broadcast<Cmd.TradeRspForModifyGoods>("DelegateTradeModifyMyselfRSP",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CHANGED_OTHER:
                {
                    Cmd.TradeGoodsNotice pInfo = new Cmd.TradeGoodsNotice();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.TradeGoodsNotice>("DelegateTradeModifyOtherRSP",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_LOCK:
                {
                    Cmd.TradeRspForLock pInfo = new Cmd.TradeRspForLock();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.TradeRspForLock>("DelegateTradeRspForMyLock",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_LOCK_OTHER:
                {
                    Cmd.TradeLockNotice pInfo = new Cmd.TradeLockNotice();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.TradeLockNotice>("DelegateTradeRspForOtherLock",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CONFIM_ERROR:
                {
                    Cmd.TradeRspForExecuted pInfo = new Cmd.TradeRspForExecuted();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    Messenger.Broadcast<Cmd.TradeRspForExecuted>("DelegateTradeRspForConfimError",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_TRADE_CONFIM_RESULT:
                {
                    Cmd.TradeResult pInfo = new Cmd.TradeResult();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // The trade confirmation error and the final trade result are relayed under
                    // separate event names.
                    Messenger.Broadcast<Cmd.TradeResult>("DelegateTradeRspForConfimResult",
                        pInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_GETMEMBER_LIST_RSP:
                {
                    Cmd.GuildMemberGetListRsp pInfo = new Cmd.GuildMemberGetListRsp();
                    DHAppManager.ProtoBufDeserialize(pInfo, node.msg);
                    // The member list is stored in the data controller, and the waiting window
                    // opened by the member page openers is closed.
                    DHSocialDataController.instance.executeDataFromServer(pInfo);
                    DHUtils.CloseHalfWaitingWindow();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_LIST:
                {
                    // The waiting window is closed before decoding, so it also closes if the guild
                    // window is not shown.
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GuildListRsp pServerInfo = new Cmd.GuildListRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if(pServerInfo != null)
                    {
                        // Cached here so the create panel tip and the level check use the server's
                        // level limit.
                        createUnionLevelLimit = pServerInfo.createLevel;
                    }
                    if (DHBattleMainPanel.instance != null)
                    {
                        // The guild window is opened only through DHBattleMainPanel. Without that
                        // panel the reply only updates createUnionLevelLimit.
                        DHBattleMainPanel.instance.ShowGuildWindow(pServerInfo);
                    }
                }
                break;
            // Only a reply that carries a msg does anything. A reply without one is decoded and
            // then dropped.
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GuildBaseInfoRsp pServerInfo = new Cmd.GuildBaseInfoRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (pServerInfo.msg != null)
                    {
                        // Every code is logged as an error, the two codes that open the guild
                        // window included.
                        Debug.LogError("E_LC_MSG_SOCIAL_RSP_GET_GUILD_INFO code = " + pServerInfo.msg.code);
                        // Only these two codes also open the guild window. Every code is still
                        // shown as a prompt.
                        if (pServerInfo.msg.code == 650 || pServerInfo.msg.code == 640)
                        {
                            if (DHBattleMainPanel.instance != null)
                            {
                                DHBattleMainPanel.instance.ShowGuildWindow(pServerInfo);
                            }
                        }
                        DHNewPrompt.AddPrompt(pServerInfo.msg.msg);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_FORCE_BACKTOTOWN_RSP:
                {
                    Cmd.GuildMsgRsp pServerInfo = new Cmd.GuildMsgRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Passes the server's message text and the value 5 to the force-back-to-town
                    // window.
                    DHUtils.OpenGuildForceTownWindow(pServerInfo.msg.msg, 5);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_SOMEONE_APPLY_GUILD:
                {
                    Cmd.GuildMemberReturn pServerInfo = new Cmd.GuildMemberReturn();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // New applications are relayed as DelegateNewUnionApplierNotice, and the data
                    // controller is not updated here.
                    Messenger.Broadcast<Cmd.GuildMemberReturn>("DelegateNewUnionApplierNotice",
                        pServerInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_GUILD_MAIN_NOTICE_RSP:
                {
                    Cmd.GuildMsgRsp pServerInfo = new Cmd.GuildMsgRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Relayed as DelegateRspCommonMsg with the message unchanged.
                    Messenger.Broadcast<Cmd.GuildMsgRsp>("DelegateRspCommonMsg",
                        pServerInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_AGREE_APPLY_GUILD_NOTICE:
                {
                    Cmd.GuildAddMemberAgreeNotice pServerInfo = new Cmd.GuildAddMemberAgreeNotice();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // The join warning is shown only while this window's instance exists. The
                    // guild info below is stored either way.
                    if (instance != null)
                    {
                        DHUtils.showHallWarning(instance.transform.parent,
                        new Vector3(0, 0, -100f),
                        string.Format(
                            Localization.instance.Get("Chat_System_Union_Agreed")
                                , pServerInfo.player.guildInfo.guildName),
                        Color.black, 2f, null);
                    }
                    // Guild info must be stored before openMyUnionPage, which reads
                    // GuildInfo.guildId.
                    DHMain.playerFunction.GuildInfo = pServerInfo.player.guildInfo;
                    // Pending application records are cleared once the player belongs to a guild.
                    DHSocialDataController.instance.clearAppliedBefore();
                    // Switches to the new guild's page only if a guild page is already showing.
                    if (rootOfUnionList.gameObject.activeSelf
                            || rootOfUnionPlayers.gameObject.activeSelf)
                    {
                        openMyUnionPage();
                    }
                    // After joining a guild, the client sends this status message with the fixed
                    // values shown.
                    Cmd.ChatStatus chatStatus = new Cmd.ChatStatus();
                    chatStatus.status = 1;
                    chatStatus.type = 4;
                    DHMain.App.SendNetworkMsg<Cmd.ChatStatus>(
                            (MsgNode.E_CMD)7840, chatStatus);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_KICK_SOMEONE:
                {
                    // On a kick reply the waiting window is closed after decoding, and then
                    // msg.code picks the success or failure warning.
                    Cmd.GuildKickRsp pServerInfo = new Cmd.GuildKickRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // Only code 658 counts as a successful kick. It forces the detail data to be
                    // treated as stale so the reopened page refetches.
                    if (pServerInfo.msg.code == 658)
                    {
                        DHUtils.showHallWarning(instance.transform.parent,
                        new Vector3(0, 0, -100f),
                        Localization.GetValue("Sosical_Union_Kick_Success"),
                        Color.black, 2f, null);
                        DHSocialDataController.instance.resetRefreshTimeWith(
                            DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_DETAIL);
                        // Reopening the page refetches the member list, because the detail refresh
                        // time was reset just before.
                        openMyUnionPage();
                    }
                    else
                    {
                        DHUtils.showHallWarning(instance.transform.parent,
                        new Vector3(0, 0, -100f),
                        Localization.GetValue("Sosical_Union_Kick_Failure"),
                        Color.black, 2f, null);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_APPLY_PLAYERS:
                {
                    Cmd.GuildApplyGetListRsp pServerInfo = new Cmd.GuildApplyGetListRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // The applier list goes straight to the data controller. This case does not
                    // close the waiting window.
                    DHSocialDataController.instance.executeDataFromServerOfUnionAppliers(pServerInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_BE_JOIN://有人邀请我协助
                {
                    Cmd.BattleInviteInfo pServerInfo = new Cmd.BattleInviteInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Incoming battle invites go to DHSocialPopupWindowCtr, which needs to have an
                    // instance.
                    DHSocialPopupWindowCtr.instance.delegateNewBattleInviteInfo(pServerInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_BE_JOIN_AGREE_RSP://我同意了协助，得到的请求
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.BattleRspForInviteInfo pServerInfo = new Cmd.BattleRspForInviteInfo();
                    // Each code is compared in turn, and the first match wins. A missing msg skips
                    // all the code checks and goes on to the portal check.
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Specific codes show a localized text keyed by the code and put the invite
                    // back on screen. Code 959 shows the server's own text instead. The portal is
                    // tried only when none of those codes matched. Any other positive code falls
                    // back to using the code as the localization key.
                    if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 320)
                    {
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("320"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 319)
                    {
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("319"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 318)
                    {
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("318"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 202)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 202));
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 233)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 233));
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code == 856)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 857)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 294)//行动力不足
                    {
                        // Code 294 does not put the invite back on screen. It opens a query window
                        // whose confirm action calls ActionPointCostReq on the player.
                        DHUtils.OpenQueryCheckBoxWindow(new QueryWithCheckBoxWindow.OnConfirm(
                                DHMain.playerFunction.ActionPointCostReq),
                                null,
                                null,
                                Localization.GetValue("TIP"),
                                Localization.GetValue("ACTION_POINT_BUY_IN_FRIEND_INFO"),
                                false, false, true,
                                Localization.GetValue("SUPPLY"),
                                string.Empty, null);
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code == 959)
                    {
                        DHUtils.CreateFadeOutPopupWindow(pServerInfo.msg.msg);
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                    else if (pServerInfo.portal != null)
                    {
                        // If the portal cannot be entered, the handler returns without touching
                        // the player, bag or invites.
                        if (!DHPortal.CheckIfCanEnterPortal(pServerInfo.portal))
                        {
                            return;
                        }
                        if (pServerInfo.player != null)
                        {
                            DHMain.playerFunction.UpdatePlayerData(pServerInfo.player);
                        }
                        // The bag is updated whether or not player data came with the reply, once
                        // the portal has passed its check.
                        DHMain.playerFunction.BagListUpdate(pServerInfo.bag);
                        // Pending invites are cleared before entering so none remain after the
                        // scene change.
                        DHSocialPopupWindowCtr.instance.clearAllBattleInvite();
                        // Entering the portal is the last step, after the player data, bag and
                        // invites have been updated.
                        DHPortal.enterVirtualPortal(pServerInfo.portal);
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code > 0)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + pServerInfo.msg.code));
                        DHSocialPopupWindowCtr.instance.showNewBattleInviteInfo();
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN://我想进入好友的战场，第一频道
                {
                    DHUtils.CloseHalfWaitingWindow();
                    // Set true only by code 773 or when a confirm window or join is started below.
                    // It decides whether the help flag is cleared at the end.
                    bool isOperation = false;
                    Cmd.BattleRspTryToJoin pServerInfo = new Cmd.BattleRspTryToJoin();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 320)
                    {
                        // These prompts use the prompt manager. The later codes use fade-out
                        // popups or other windows instead.
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("320"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 319)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("319"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 318)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("318"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 321)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("321"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 322)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("322"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 202)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 202));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 233)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 233));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 857)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 856)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 334)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("334"));
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code == 294)//行动力不足
                    {
                        DHUtils.OpenQueryCheckBoxWindow(new QueryWithCheckBoxWindow.OnConfirm(
                                DHMain.playerFunction.ActionPointCostReq),
                                null,
                                null,
                                Localization.GetValue("TIP"),
                                Localization.GetValue("ACTION_POINT_BUY_IN_FRIEND_INFO"),
                                false, false, true,
                                Localization.GetValue("SUPPLY"),
                                string.Empty, null);
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 336)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("336"));
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code == 773)
                    {
                        isOperation = true;
                        // Code 773 shows the localized text with key 772 and passes the cid of the
                        // selection window's current attention, so that window must have one.
                        DHSocialPopupWindowCtr.instance.delegateFriendShipFullNotify(Localization.GetValue(string.Empty + 772),
                                DHSocialSelectionWindowController.instance.CurAttention.cid);
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code == 959)
                    {
                        DHUtils.CreateFadeOutPopupWindow(pServerInfo.msg.msg);
                    }
                    else
                    {
                        // Reached with no matching error code. A missing portal, or one that can
                        // be entered, proceeds. A price asks the player to confirm, and no price
                        // joins at once.
                        if(pServerInfo.portal == null
                                || DHPortal.CheckIfCanEnterPortal(pServerInfo.portal))
                        {
                            // A price means the join costs something, so the player is asked
                            // first. Without a price the help join runs at once.
                            if(pServerInfo.price != null)
                            {
                                string msg = string.Format(Localization.GetValue("Battle_Invite_Confim_Money_Tip")
                                    , pServerInfo.targetName
                                    , pServerInfo.price.price
                                    , pServerInfo.price.priceType == 0 ? 
                                            Localization.GetValue("GOLD") : Localization.GetValue("CRYSTAL"));//多少个...购买邀请
                                // The query window calls CBConfimIntoHelp on the selection
                                // window's GameObject by name. Closing it calls CancelEnterBattle,
                                // which clears the help flag.
                                DHUtils.OpenQueryWindow(DHSocialSelectionWindowController.instance.gameObject,
                                    "CBConfimIntoHelp", string.Empty, msg, false,
                                    new DHScripts.DHQueryCloseHandler(CancelEnterBattle));
                                isOperation = true;
                            }
                            else
                            {
                                DHSocialSelectionWindowController.instance.CBConfimIntoHelp();
                                isOperation = true;
                            }
                        }
                    }
                    // When no confirm window or join was started, the help flag is cleared so the
                    // player can try again.
                    if(!isOperation)
                    {
                        DHLivenessWindow.ClickHelpOtherButton = false;
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_INVITE_RSP_WANNA_JOIN_CONFIM://我想进入好友的战场，第二频道
                {
                    DHUtils.CloseHalfWaitingWindow();
                    // Set only when the portal is entered. Every other path, including all error
                    // codes, clears the help flag at the end.
                    bool isSucceed = false;
                    Cmd.BattleRspConfirmTryToJoin pServerInfo = new Cmd.BattleRspConfirmTryToJoin();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // The same code checks as the first join message, minus 321, 322, 294, 336 and
                    // 773. Here the portal is entered directly without a price confirm.
                    if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 320)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("320"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 319)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("319"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 318)
                    {
                        DHMain.m_promptManager.AddPrompt(Localization.GetValue("318"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 202)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 202));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 233)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(
                                string.Empty + 233));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 857)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 856)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 334)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("334"));
                    }
                    else if (pServerInfo.msg != null
                            && pServerInfo.msg.code == 959)
                    {
                        DHUtils.CreateFadeOutPopupWindow(pServerInfo.msg.msg);
                    }
                    else if(pServerInfo.portal != null)
                    {
                        if(!DHPortal.CheckIfCanEnterPortal(pServerInfo.portal))
                        {
                            DHLivenessWindow.ClickHelpOtherButton = false;
                            // Returning here skips the check below, so the flag is cleared before
                            // leaving.
                            return;
                        }
                        if(pServerInfo.player != null)
                        {
                            DHMain.playerFunction.UpdatePlayerData(pServerInfo.player);
                        }
                        // Pending invites are cleared before entering the portal, the same as in
                        // the invite-accept case.
                        DHSocialPopupWindowCtr.instance.clearAllBattleInvite();
                        isSucceed = true;
                        DHPortal.enterVirtualPortal(pServerInfo.portal);
                    }
                    else if(pServerInfo.msg != null
                            && pServerInfo.msg.code > 0)
                    {
                        // With no portal and no matching code, a positive code is used as a
                        // localization key. Zero or negative codes show nothing.
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + pServerInfo.msg.code));
                    }
                    // Any path that does not enter the portal clears the help flag.
                    if(!isSucceed)
                    {
                        DHLivenessWindow.ClickHelpOtherButton = false;
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_INFO:
                {
                    // The arena cases from here on forward to DHJJCWindowCtrl.Self only while that
                    // window exists, and otherwise drop the reply.
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspPkArenaInfo pServerInfo = new Cmd.RspPkArenaInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if(DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_INFO_LIST:
                {
                    // Unlike the single-info reply, the arena list reply does not close the half
                    // waiting window, nor do the box list and PK result replies.
                    Cmd.RspPkArenaInfoList pServerInfo = new Cmd.RspPkArenaInfoList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if(DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_HONOUR_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspPkArenaTop pServerInfo = new Cmd.RspPkArenaTop();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_EXCHANGE_TBOX_LIST:
                {
                    Cmd.RspGetHonorTreasureBoxList pServerInfo = new Cmd.RspGetHonorTreasureBoxList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_EXCHANGE_TBOX:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspExchangeHonorTreasureBox pServerInfo = new Cmd.RspExchangeHonorTreasureBox();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        // Box exchanges and PK attempts use dedicated handlers on the arena window
                        // instead of executeData.
                        DHJJCWindowCtrl.Self.HandleExchangeBox(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_GET_PK_LOG:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspPkArenaLog pServerInfo = new Cmd.RspPkArenaLog();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTryPk pServerInfo = new Cmd.RspTryPk();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.HandleTryPK(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK_RESULT:
                {
                    Cmd.RspPkResult pServerInfo = new Cmd.RspPkResult();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_PK_NOTIFY:
                {
                    // Notifications are dropped before deserializing when the PK feature is not
                    // open.
                    if (!DHTaskManager.checkIfOpenPk())
                    {
                        return;
                    }

                    Cmd.NotifyPkResult pServerInfo = new Cmd.NotifyPkResult();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Only a positive change overwrites RankPk. Zero or negative values leave it
                    // as it was.
                    if (pServerInfo.billingChange > 0)
                    {
                        // RankPk takes the billingChange value itself, not a sum with the old
                        // value.
                        DHMain.playerFunction.RankPk = pServerInfo.billingChange;
                    }
                    // The popup is always notified when PK is open, even when billingChange left
                    // RankPk unchanged.
                    DHSocialPopupWindowCtr.instance.delegateNewPKNotifyComed(pServerInfo);
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_ADD_PK_LIMIT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspAddPkLimit pServerInfo = new Cmd.RspAddPkLimit();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
                        DHJJCWindowCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_JJC_RSP_HONOR_SHOP_LIST:
                {
                    DHUtils.CloseHalfWaitingWindow();
					Cmd.HonorStoreResponse pServerInfo = new Cmd.HonorStoreResponse();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHJJCWindowCtrl.Self != null)
                    {
						// The honor shop list goes to GetHonorShopList on the arena window.
						DHJJCWindowCtrl.Self.GetHonorShopList (pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_ATTACK_LIST:
                {
                    // Each ranking reply closes the waiting window and goes to DHRankWindow.Self's
                    // executeData only when that window exists.
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTopAttackList pServerInfo = new Cmd.RspTopAttackList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHRankWindow.Self != null)
                    {
                        DHRankWindow.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_AC_LIST:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTopAcList pServerInfo = new Cmd.RspTopAcList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHRankWindow.Self != null)
                    {
                        DHRankWindow.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_LV_LIST:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTopLevelList pServerInfo = new Cmd.RspTopLevelList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHRankWindow.Self != null)
                    {
                        DHRankWindow.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_RANK_RSP_GET_GUILD_LIST:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTopGuildList pServerInfo = new Cmd.RspTopGuildList();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHRankWindow.Self != null)
                    {
                        DHRankWindow.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspActivityInfo pServerInfo = new Cmd.RspActivityInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Exchange mode takes precedence over the activity window. A user cancel
                    // suppresses the exchange window without falling through to the activity
                    // window.
                    if(DHBattleMainPanel.instance != null && DHBattleMainPanel.instance.m_exchangeMode == true)
                    {
                        if (DHBattleMainPanel.instance.m_cancelExchangeByUser == false)
                        {
                            DHBattleMainPanel.instance.ShowExchangeWindow(pServerInfo);
                        }
                    }
                    else if (DHActivityCtrl.Self != null)
                    {
                        DHActivityCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspTurnoverCardInfo pServerInfo = new Cmd.RspTurnoverCardInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        // Card info goes to the activity window's executeData. The card result
                        // goes to handleCardResult instead.
                        DHActivityCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_RESULT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspExchangeInfo pServerInfo = new Cmd.RspExchangeInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        DHActivityCtrl.Self.handleCardResult(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspFestivalInfo pServerInfo = new Cmd.RspFestivalInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    // Festival info and festival results go to DHExchangeCtrl, not the activity
                    // window.
                    if (DHExchangeCtrl.Self != null)
                    {
                        DHExchangeCtrl.Self.RefreshContentByInfo(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_RESULT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspGetFestivalInfo pServerInfo = new Cmd.RspGetFestivalInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHExchangeCtrl.Self != null)
                    {
                        DHExchangeCtrl.Self.ExchangeResult(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspMineInfo pServerInfo = new Cmd.RspMineInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        DHActivityCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_RESULT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspMineIncomeInfo pServerInfo = new Cmd.RspMineIncomeInfo();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        // A mine result is handled first, and then the activity data carried in
                        // the same reply refreshes the activity window.
                        DHActivityCtrl.Self.handMineResult(pServerInfo);
                        DHActivityCtrl.Self.executeData(pServerInfo.activity);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_BATTLE_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspCombatActivity pServerInfo = new Cmd.RspCombatActivity();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        DHActivityCtrl.Self.executeData(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_BATTLE_REQUEST:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspApplyJoinCombat pServerInfo = new Cmd.RspApplyJoinCombat();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        // A battle request reply goes only to handBattleResult. The reward reply
                        // below also refreshes the activity data it carries.
                        DHActivityCtrl.Self.handBattleResult(pServerInfo);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_BATTLE_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GetCombatAwardRsp pServerInfo = new Cmd.GetCombatAwardRsp();
                    DHAppManager.ProtoBufDeserialize(pServerInfo, node.msg);
                    if (DHActivityCtrl.Self != null)
                    {
                        DHActivityCtrl.Self.handBattleAward(pServerInfo);
                        DHActivityCtrl.Self.executeData(pServerInfo.activity);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_SOCIAL_RSP_GET_HIS_HISTORY:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.PlayerPKResultRsp pPlayerPKResultRsp = new Cmd.PlayerPKResultRsp();
                    DHAppManager.ProtoBufDeserialize(pPlayerPKResultRsp, node.msg);
                    if (DHSocialSelectionWindowController.instance != null)
                    {
                        // Another player's PK history is shown by the selection window when it
                        // exists.
                        DHSocialSelectionWindowController.instance.RefreshHistoryUI(pPlayerPKResultRsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspFollisInfo rsp = new Cmd.RspFollisInfo();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    // Only the open window gets the full data.
                    if(DHFollisCtrl.Self != null)
                    {
                        DHFollisCtrl.Self.executeData(rsp);
                    }
                    else if(rsp != null)
                    {
                        // With the follis window closed, the total of feeTimes over all entries is
                        // broadcast instead. For example, entries 2, 0 and 3 give 5.
                        int totalCount = 0;
                        for(int int32Index = 0;
                                int32Index < rsp.follis.Count;
                                int32Index++)
                        {
                            totalCount += rsp.follis[int32Index].feeTimes;
                        }
                        Messenger.Broadcast<int>("DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT", totalCount);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_TARGET_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspGetFolliReward rsp = new Cmd.RspGetFolliReward();
					DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if(DHFollisCtrl.Self != null)
                    {
                        // Reward results and target info go to the follis window only when it is
                        // open. Neither one has a closed-window fallback.
                        DHFollisCtrl.Self.handleRewardResult(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MGS_FOLLIS_RSP_GET_TARGET_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspGetFolliInfo rsp = new Cmd.RspGetFolliInfo();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if(DHFollisCtrl.Self != null)
                    {
                        DHFollisCtrl.Self.executeData(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_INFO:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspHeroBattleInfo rsp = new Cmd.RspHeroBattleInfo();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        // Each hero battle reply closes the waiting window and calls the matching
                        // execute method on DHHeroBattleWindowCtrl.Self when it exists.
                        DHHeroBattleWindowCtrl.Self.executeHeroInfoData(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_JOIN:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleRspJoin rsp = new Cmd.HeroBattleRspJoin();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeJoin(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_QUIT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleQuitRsp rsp = new Cmd.HeroBattleQuitRsp();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeQuit(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_COMPETITOR:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleReqCompetitorRsp rsp = new Cmd.HeroBattleReqCompetitorRsp();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeGetCompetitor(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_START:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleStart rsp = new Cmd.HeroBattleStart();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeBattleStart(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GAME_OVER:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleGameOver rsp = new Cmd.HeroBattleGameOver();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeBattleResult(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleGetRewardRsp rsp = new Cmd.HeroBattleGetRewardRsp();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeGetReward(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_NOTIFY_BEGIN:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HeroBattleCountDown rsp = new Cmd.HeroBattleCountDown();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    if (DHHeroBattleWindowCtrl.Self != null)
                    {
                        DHHeroBattleWindowCtrl.Self.executeBeginNotify(rsp);
                    }
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_NOTIFY_HALL_STATUE:
                {
                    Cmd.HeroBattleStatusResponse rsp = new Cmd.HeroBattleStatusResponse();
                    DHAppManager.ProtoBufDeserialize(rsp, node.msg);
                    // The hall status is broadcast to any listener as the remaining time. This
                    // case does not close the waiting window or need any window.
                    Messenger.Broadcast<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", rsp.remain_time);
                }
                break;
            default:
                {
                }
                break;
        }
    }

	/// <summary>
	/// Watches the online list's scroll bar every frame. NGUI shrinks the bar while the content is
	/// dragged past an edge, so the bar size tells how far the list is overscrolled.
	/// </summary>
	private IEnumerator CoroutineCheckIfUpdateOnline()
	{
        isRunningCheckingUpdateOnlines = true;

        // The bar size at the moment the loop starts is the reference. Overscrolling shrinks the
        // bar, and pulling it down to 70% of that size triggers a reload.
        float barsize = draggablePanelOfOnline.verticalScrollBar.barSize;
        // The loop ends on the next check after the flag is cleared, which lets a request end it
        // without a StopCoroutine call.
        while(isRunningCheckingUpdateOnlines)
        {
            // scrollValue >= 1 is the bottom edge, which loads more entries. scrollValue <= 0 is
            // the top edge, which clears the list and reloads from scratch.
            if(draggablePanelOfOnline.verticalScrollBar.scrollValue >= 1f
                    && draggablePanelOfOnline.verticalScrollBar.barSize <= barsize * 0.7f)
            {
                onlineDragUpTip.alpha = 0;
                // The bottom-edge pull fetches again without clearing the cached online list.
                getSocialAttention();
            }
            else if (draggablePanelOfOnline.verticalScrollBar.scrollValue >= 1f
                    && draggablePanelOfOnline.verticalScrollBar.barSize > barsize * 0.7f)
            {
                // Tip alpha rises as the bar shrinks from 100% toward 70%. With barsize 1 and a
                // current size of 0.85: 1 - (0.85 - 0.7) / 0.3 = 0.5. Values under 0.1 are shown
                // as 0.
                float per = 1 - (draggablePanelOfOnline.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                onlineDragUpTip.alpha = per < 0.1f ? 0 : per;
            }
            else if(draggablePanelOfOnline.verticalScrollBar.scrollValue <= 0f
                    && draggablePanelOfOnline.verticalScrollBar.barSize <= barsize * 0.7f)
            {
                onlineDragDownTip.alpha = 0;
                // The top-edge pull clears the cached online list before fetching, so the list
                // refills from the start.
                DHSocialDataController.instance.clearOnlineList();
                getSocialAttention();
            }
            else if (draggablePanelOfOnline.verticalScrollBar.scrollValue <= 0f
                    && draggablePanelOfOnline.verticalScrollBar.barSize > barsize * 0.7f)
            {
                // When scrollValue lies strictly between 0 and 1, none of the four branches match
                // and both tips keep their last alpha.
                float per = 1 - (draggablePanelOfOnline.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                onlineDragDownTip.alpha = per < 0.1f ? 0 : per;
            }
            yield return null;
        }
    }

	/// <summary>
	/// Sends an attention list request with target 0 as message 6000 and opens a waiting window,
	/// which the attention list reply closes.
	/// </summary>
	private void getSocialAttention()
	{
        Cmd.AttentionGetlist attentionList = new Cmd.AttentionGetlist();
        attentionList.target = 0;
		DHMain.App.SendNetworkMsg<Cmd.AttentionGetlist>((MsgNode.E_CMD)6000, attentionList);
        DHUtils.OpenHalfWaitingWindow(null);
        // Clearing the flag ends CoroutineCheckIfUpdateOnline's loop, so only one request goes out
        // per pull. The list rebuild restarts the check.
        isRunningCheckingUpdateOnlines = false;
	}

	/// <summary>
	/// Same pull detection as CoroutineCheckIfUpdateOnline, applied to the union list scroll bar
	/// and tips.
	/// </summary>
	private IEnumerator CoroutineCheckIfUpdateUnionList()
	{
        isRunningCheckingUpdateUnionList = true;

        float barsize = draggablePanelOfUnionList.verticalScrollBar.barSize;
        while(isRunningCheckingUpdateUnionList)
        {
            if(draggablePanelOfUnionList.verticalScrollBar.scrollValue >= 1f
                    && draggablePanelOfUnionList.verticalScrollBar.barSize <= barsize * 0.7f)
            {
                unionListDragUpTip.alpha = 0;
                // The bottom-edge pull asks for the guild list again and keeps the existing rows.
                getUnionList();
            }
            else if (draggablePanelOfUnionList.verticalScrollBar.scrollValue >= 1f
                    && draggablePanelOfUnionList.verticalScrollBar.barSize > barsize * 0.7f)
            {
                float per = 1 - (draggablePanelOfUnionList.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                unionListDragUpTip.alpha = per < 0.1f ? 0 : per;
            }
            else if(draggablePanelOfUnionList.verticalScrollBar.scrollValue <= 0f
                    && draggablePanelOfUnionList.verticalScrollBar.barSize <= barsize * 0.7f)
            {
                unionListDragDownTip.alpha = 0;
                // The top-edge pull destroys the rows at once. clearUnionListObjects also clears
                // this loop's flag and stops it by name before getUnionList sends the request.
                clearUnionListObjects();
                getUnionList();
            }
            else if (draggablePanelOfUnionList.verticalScrollBar.scrollValue <= 0f
                    && draggablePanelOfUnionList.verticalScrollBar.barSize > barsize * 0.7f)
            {
                float per = 1 - (draggablePanelOfUnionList.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                unionListDragDownTip.alpha = per < 0.1f ? 0 : per;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Sends message 6500 with payload 0 and opens a waiting window, which the guild list reply
    /// closes.
    /// </summary>
    private void getUnionList()
    {
        DHMain.App.SendNetworkMsg<int>((MsgNode.E_CMD)6500, 0);
        // Every guild list request is logged at error level.
        Debug.LogError("getUnionList");
        DHUtils.OpenHalfWaitingWindow(null);
        // Ends CoroutineCheckIfUpdateUnionList's loop so a single pull sends one request.
        isRunningCheckingUpdateUnionList = false;
    }

    /// <summary>
    /// Read-only view of isOpenSearchId, which the search panel's open and close handlers set.
    /// </summary>
    public bool IsOpenSearchId
    {
        get
        {
            return isOpenSearchId;
        }
    }

    /// <summary>
    /// Level descending, with equal levels returning 0.
    /// </summary>
    public static int SortByLevel(DHSocialItemIconController a, DHSocialItemIconController b
        )
    {
        // Reads LV from both controllers, so neither argument may be null.
        if (a.LV > b.LV)
        {
            return -1;
        }
        else if (a.LV < b.LV)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Level descending, with equal levels returning 0.
    /// </summary>
    public static int SortByLevelOfUnionPlayer(DHSocialUnionPlayerItemCtr a, DHSocialUnionPlayerItemCtr b
        )
    {
        if (a.LV > b.LV)
        {
            return -1;
        }
        else if (a.LV < b.LV)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Builds one union list row, bound to pInfo or blank when pInfo is null. Unlike the friend
    /// icons it gets no UIDragPanelContents, and the table repositions after each row.
    /// </summary>
    private void createUnionListItem(Cmd.GuildDetail pInfo)
    {
        GameObject copyGameObject = Instantiate(templateUnionListItem) as GameObject;
        copyGameObject.SetActive(true);
        DHSocialUnionListItemCtr dhItemCtr = copyGameObject.GetComponent<DHSocialUnionListItemCtr>();
        dhItemCtr.setInfo(pInfo, m_CurrentUnionDetailInstanceIndex);
        allUnionListItems.Add(dhItemCtr);

        copyGameObject.transform.parent = tableOfUnionList.transform;
        copyGameObject.transform.localScale = Vector3.one;
        // Rows sit at z -10, further forward than the friend icons at -1.
        copyGameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
        // Named by the shared static counter, which refreshUnionListPage resets to 0 before
        // building.
        copyGameObject.gameObject.name = m_CurrentUnionDetailInstanceIndex + string.Empty;
        m_CurrentUnionDetailInstanceIndex++;

        removeUIPanel(copyGameObject);
        // Repositioning here runs once per row, so building 11 rows repositions the table 11
        // times.
        tableOfUnionList.Reposition();
    }

    /// <summary>
    /// Builds one member row. pIsMyUnion tells the row whether the local player is the guild
    /// master, and the master flag compares pMasterId with the row's cid.
    /// </summary>
    private void createUnionPlayerItem(Cmd.CharacterShow pInfo, int pLastTimeOnline, long pMasterId,
        bool pIsMyUnion)
    {
        GameObject copyGameObject = Instantiate(templateUnionPlayerItem) as GameObject;
        copyGameObject.SetActive(true);
        DHSocialUnionPlayerItemCtr dhItemCtr = copyGameObject.GetComponent<DHSocialUnionPlayerItemCtr>();
        if (pInfo != null)
        {
            dhItemCtr.setInfo(pIsMyUnion, pMasterId == pInfo.cid ? true : false, pInfo, pLastTimeOnline, m_CurrentUnionDetailInstanceIndex);
        }
        else
        {
            // A null member gives a blank row with both flags false and lastOnline 0.
            dhItemCtr.setInfo(false, false, null, 0, m_CurrentUnionDetailInstanceIndex);
        }
        allUnionPlayers.Add(dhItemCtr);

        copyGameObject.transform.parent = tableOfUnionPlayers.transform;
        copyGameObject.transform.localScale = Vector3.one;
        copyGameObject.transform.localPosition = new Vector3(0f, 0f, -10f);
        copyGameObject.gameObject.name = m_CurrentUnionDetailInstanceIndex + string.Empty;
        m_CurrentUnionDetailInstanceIndex++;

        removeUIPanel(copyGameObject);
    }

    /// <summary>
    /// Ends with all three buttons inactive, and the middle button left marked usable.
    /// refreshUnionPlayers then turns on only the buttons its page type needs.
    /// </summary>
    private void setDisableUnionPlayersPageButton()
    {
        buttonOfUnionPlayersMiddle.SetActive(true);
        DHUtils.SetUIImageButtonUsable(buttonOfUnionPlayersMiddle, true);
        buttonOfUnionPlayersLeft.SetActive(false);
        buttonOfUnionPlayersMiddle.SetActive(false);
        buttonOfUnionPlayersRight.SetActive(false);
    }

    /// <summary>
    /// isMax, or an earlier application to the same guild, disables the apply button. Both the
    /// image and the collider are turned off so it can't be clicked.
    /// </summary>
    private void specialCheckUnionDetailMiddleApplyButton(bool isMax = false)
    {
        // Does nothing while the member page is hidden, so the right button is not set up for a
        // page that cannot be seen.
        if (!rootOfUnionPlayers.gameObject.activeSelf)
        {
            return;
        }

        // The check uses the guild id last requested through curWannaGetGuildDetailGID, not the id
        // passed to refreshUnionPlayers.
        bool isApplied = DHSocialDataController.instance.checkIfAppliedBefore(DHSocialDataController.instance.curWannaGetGuildDetailGID);

        buttonOfUnionPlayersRight.SetActive(true);
        DHUtils.SetUIImageButtonUsable(buttonOfUnionPlayersRight, isApplied || isMax ? false : true);
        buttonOfUnionPlayersRight.collider.enabled = isApplied || isMax ? false : true;
        // The right button is also used for chat, so its click target is set back to onApplyUnion
        // every time.
        UIButtonMessage buttonMessage = buttonOfUnionPlayersRight.GetComponent<UIButtonMessage>();
        buttonMessage.functionName = "onApplyUnion";
        UILabel buttonLabel = buttonOfUnionPlayersRight.GetComponentInChildren<UILabel>();
        if (buttonLabel != null)
        {
            // The label reads Applied after an application to this guild and Apply otherwise. A
            // full guild keeps the Apply text but is not clickable.
            buttonLabel.text = isApplied ? Localization.instance.Get("Social_Label_Union_Button_Applied")
                                                : Localization.instance.Get("Social_Label_Union_Button_Apply");
        }
    }

    /// <summary>
    /// Shows the list page and either fetches or draws the cached guilds. The existing rows are not
    /// cleared first. refreshUnionListPage clears them itself when there are 6 or fewer.
    /// </summary>
    private void openUnionListPage()
    {
        rootOfUnionPlayers.gameObject.SetActive(false);
        rootOfUnionList.gameObject.SetActive(true);
        // Fetches when no guilds are cached or the cache is stale. Otherwise the cached list is
        // shown at once.
        if(DHSocialDataController.instance.allGuilds.Count <= 0
                || DHSocialDataController.instance.checkIfNeedtoRefresh(
                        DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_LIST))
        {
            getUnionList();
        }
        else
        {
            refreshUnionListPage();
        }
    }

    /// <summary>
    /// Clears the list rows and switches to the member page for the player's own guild. It reads
    /// GuildInfo.guildId, so the player must have guild info.
    /// </summary>
    private void openMyUnionPage()
    {
        clearUnionListObjects();
        rootOfUnionList.gameObject.SetActive(false);
        rootOfUnionPlayers.gameObject.SetActive(true);
        setDisableUnionPlayersPageButton();

        curUnionPlayersType = UnionPlayersType.MyUnion;

        // Uses the cached member list for the guild unless it is missing or stale.
        if(!DHSocialDataController.instance.checkIfHaveGuildDetail(DHMain.playerFunction.GuildInfo.guildId)
                || DHSocialDataController.instance.checkIfNeedtoRefresh(
                        DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_DETAIL))
        {
            Cmd.GuildMemberGetList pServerInfo = new Cmd.GuildMemberGetList();
            pServerInfo.guildId = DHMain.playerFunction.GuildInfo.guildId;
            // Remembers which guild was asked for, so the apply button state can be checked
            // against it later.
            DHSocialDataController.instance.curWannaGetGuildDetailGID = pServerInfo.guildId;
            // The reply is stored by the GuildMemberGetListRsp case, and
            // DelegateRSPGetGuildPlayers then reaches refreshUnionPlayers through its listener.
            DHMain.App.SendNetworkMsg<Cmd.GuildMemberGetList>(MsgNode.E_CMD.GuildMemberGetList, pServerInfo);
            DHUtils.OpenHalfWaitingWindow(string.Empty);
        }
        else
        {
            // With a fresh cached detail the page is drawn at once, with no network request.
            refreshUnionPlayers(DHMain.playerFunction.GuildInfo.guildId);
        }
    }

    /// <summary>
    /// Opened from a guild list row. The list rows are kept, unlike the other two openers, so the
    /// list is intact when the player goes back.
    /// </summary>
    public void openOtherUnionPageFromUnionList(int pGID)
    {
        rootOfUnionList.gameObject.SetActive(false);
        rootOfUnionPlayers.gameObject.SetActive(true);
        setDisableUnionPlayersPageButton();

        curUnionPlayersType = UnionPlayersType.UnionList;

        if (!DHSocialDataController.instance.checkIfHaveGuildDetail(pGID)
                    || DHSocialDataController.instance.checkIfNeedtoRefresh(
                            DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_DETAIL))
        {
            Cmd.GuildMemberGetList pServerInfo = new Cmd.GuildMemberGetList();
            pServerInfo.guildId = pGID;
            DHSocialDataController.instance.curWannaGetGuildDetailGID = pServerInfo.guildId;
            DHMain.App.SendNetworkMsg<Cmd.GuildMemberGetList>(MsgNode.E_CMD.GuildMemberGetList, pServerInfo);
            DHUtils.OpenHalfWaitingWindow(string.Empty);
        }
        else
        {
            refreshUnionPlayers(pGID);
        }
    }

    /// <summary>
    /// Shows another player's guild. Its button setup in refreshUnionPlayers depends on whether the
    /// local player has a guild and whether it is the same one.
    /// </summary>
    private void openOtherPCUnionPage(int pGID)
    {
        clearUnionListObjects();
        rootOfUnionList.gameObject.SetActive(false);
        rootOfUnionPlayers.gameObject.SetActive(true);
        setDisableUnionPlayersPageButton();

        curUnionPlayersType = UnionPlayersType.OtherUnion;

        if (!DHSocialDataController.instance.checkIfHaveGuildDetail(pGID)
                    || DHSocialDataController.instance.checkIfNeedtoRefresh(
                            DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_DETAIL))
        {
            Cmd.GuildMemberGetList pServerInfo = new Cmd.GuildMemberGetList();
            pServerInfo.guildId = pGID;
            DHSocialDataController.instance.curWannaGetGuildDetailGID = pServerInfo.guildId;
            DHMain.App.SendNetworkMsg<Cmd.GuildMemberGetList>(MsgNode.E_CMD.GuildMemberGetList, pServerInfo);
            DHUtils.OpenHalfWaitingWindow(string.Empty);
        }
        else
        {
            refreshUnionPlayers(pGID);
        }
    }

    public void setDefaultSocialCheckbox(bool isActiveFriendTap)
    {
    }

    /// <summary>
    /// Skips placeholder icons, which have CID 0, and returns null when there are only
    /// placeholders.
    /// </summary>
    public GameObject GetFirstOnline()
    {
        for (int int32Index = 0; int32Index < allOnlinesObjects.Count; int32Index++)
        {
            // The cast assumes every online pool entry is a DHSocialItemIconController, which
            // holds for icons built by the create methods.
            DHSocialItemIconController dhItemCtr = (DHSocialItemIconController)allOnlinesObjects[int32Index];
            if (dhItemCtr.CID != 0)
            {
                return allOnlinesObjects[int32Index].IGetGameObject();
            }
        }
        return null;
    }

    /// <summary>
    /// Only the first row is checked. An empty first row returns null.
    /// </summary>
    public GameObject GetFirstUnionListItem()
    {
        if (allUnionListItems != null && allUnionListItems.Count > 0)
        {
            DHSocialUnionListItemCtr ctr = (DHSocialUnionListItemCtr)allUnionListItems[0];
            if (ctr.gid != 0)
            {
                return allUnionListItems[0].IGetGameObject();
            }
        }
        return null;
    }

    /// <summary>
    /// Waits one frame so the tab's active state has settled before the tutorial is told.
    /// </summary>
    private IEnumerator delayTellTutorialInOnlines()
    {
        yield return null;
        if (rootOfFriendTap.gameObject.activeSelf)
        {
            DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.SocialFriends);
        }
    }

    /// <summary>
    /// Unlike delayTellTutorialInOnlines, this one tells the tutorial after one frame without
    /// checking whether any page is active.
    /// </summary>
    private IEnumerator delayTellTutorialInUnionList()
    {
        yield return null;
        DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.SocialUnionList);
    }

    public void OnClosed()
    {
        // Closing an already hidden window does nothing, including the stack record.
        if (!this.rootOfWindow.gameObject.activeSelf)
        {
            return;
        }

        //stack management
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_BAG_SOCIAL);

        // The tutorial is exited before the lists are torn down.
        DHTutorialTipsManager.exit();
        isStartCheckingCommonValue = false;
        // Stores the bag window state returned for a social window close, which OnFriendsActivate
        // later compares with HALL.
        HallWindowMain.m_staBagInWitchWindow = DHUtils.GetBagWindowWhenClosed(HallWindowMain.E_BagWindow.E_BAG_SOCIAL);

        // The pull check is stopped before its list is destroyed.
        if (isRunningCheckingUpdateOnlines)
        {
            // Stopped by name, which works because refreshSocialWindow started it by name.
            StopCoroutine("CoroutineCheckIfUpdateOnline");
            isRunningCheckingUpdateOnlines = false;
        }
        // The friends checkbox is reset to checked before the lists are cleared.
        cbFriends.isChecked = true;
        clearFriendsObjects();
        clearOnlinesObjects();
        if(rootOfWindow)
        {
            rootOfWindow.gameObject.SetActive(false);
        }
        // HideTipControl is broadcast after the window is hidden.
        Messenger.Broadcast("HideTipControl");
    }

    public void OnOpened()
    {
        // Outside the town scene nothing happens: the window stays hidden and no request is sent.
        if (DHMain.currentSceneType != DHSceneType.eTown)
        {
            return;
        }
        // The window is recorded as entered before the early return below, so this record is kept
        // even when the friends tab is hidden.
        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_SOCIAL);
        // Cleared so tab toggles are handled again after an earlier other-guild opening.
        isShowOtherPCUnionDetail = false;
        isStartCheckingCommonValue = true;

        // The request is sent only while the friends tab is visible.
        if (!rootOfWindow.gameObject.activeSelf)
        {
            rootOfWindow.gameObject.SetActive(true);
        }
        if (!rootOfFriendTap.gameObject.activeSelf)
        {
            return;
        }
        // Both branches fetch. Later openings also clear the online list first so it refills from
        // the start.
        if (socialDataCtr.IsFirstTime)
        {
            getSocialAttention();
        }
        else if (!socialDataCtr.IsFirstTime)
        {
            DHSocialDataController.instance.clearOnlineList();
            getSocialAttention();
        }
    }

    /// <summary>
    /// Opens the window to show another player's guild instead of the friends tab. Nothing is
    /// fetched here, so the caller must open the member page separately.
    /// </summary>
    public void OnOpenedForOtherPCUnionDetailPage()
    {
        if (DHMain.currentSceneType != DHSceneType.eTown)
        {
            return;
        }
        // Set here and again after one frame, so checkbox callbacks in that frame are ignored by
        // OnFriendsActivate.
        isShowOtherPCUnionDetail = true;
        isStartCheckingCommonValue = true;

        if (rootOfWindow)
        {
            rootOfWindow.gameObject.SetActive(true);
        }

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_SOCIAL);

        // The delayed coroutine sets isShowOtherPCUnionDetail a second time after one frame.
        StartCoroutine(delayOpenOtherUnionDetail());
    }

    /// <summary>
    /// Waits a frame and sets the flag again. Any refreshUnionPlayers call that cleared it in the
    /// meantime is overridden until the next page build.
    /// </summary>
    private IEnumerator delayOpenOtherUnionDetail()
    {
        yield return null;
        isShowOtherPCUnionDetail = true;
    }

    /// <summary>
    /// Checkbox handler for the friends tab. It shows or hides the tab from isActive, and on
    /// activation reloads the data through OnOpened.
    /// </summary>
    private void OnFriendsActivate(bool isActive)
    {
        // Ignores tab toggles while another player's guild detail is opening or the window is not
        // active.
        if (isShowOtherPCUnionDetail || !isStartCheckingCommonValue)
        {
            return;
        }
        rootOfFriendTap.gameObject.SetActive(isActive);
        // OnOpened is called again only when the stored bag window state is anything but HALL.
        if (isActive && HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
        {
            OnOpened();
        }
    }

    /// <summary>
    /// Opens the friend search panel with an empty input and marks it open for IsOpenSearchId.
    /// </summary>
    private void OnSearchFriend()
    {
        rootOfSearchPanel.gameObject.SetActive(true);
        isOpenSearchId = true;
        inputOfSearchFriendId.text = string.Empty;
    }

    public void OnCloseSearchPanel()
    {
        inputOfSearchFriendId.text = string.Empty;
        rootOfSearchPanel.gameObject.SetActive(false);
        isOpenSearchId = false;
    }

    private void OnInputSearchId()
    {
        // The numeric keyboard accepts 0 to 999999999. Typed digits are mirrored to the label
        // through DelegateInputChanged, which the matching close handler unsubscribes.
        keyborad.Opened(0, 999999999, this.gameObject, "OnSearchConfim");
        keyborad.DelegateInputChanged += DelegateHandleSearchIdInput;
    }

    /// <summary>
    /// Removes the handler added in OnInputSearchId. Without this, each opening would add another
    /// subscription and the label would be written once more per stale one.
    /// </summary>
    private void OnInputSearchIdClosed()
    {
        keyborad.DelegateInputChanged -= DelegateHandleSearchIdInput;
    }

    /// <summary>
    /// The typed text is passed as a name to AddFriendByName, which returns at once for empty
    /// input.
    /// </summary>
    private void OnSearchConfim()
    {
        String message = this.inputOfSearchFriendId.text;
        AddFriendByName(message);
    }

    /// <summary>
    /// Opens the guild search panel with an empty input. No flag like isOpenSearchId is kept for
    /// it.
    /// </summary>
    private void OnSearchUnion()
    {
        rootOfSearchUnionPanel.gameObject.SetActive(true);
        inputOfSearchUnionId.text = string.Empty;
    }

    public void OnCloseSearchUnionPanel()
    {
        inputOfSearchUnionId.text = string.Empty;
        rootOfSearchUnionPanel.gameObject.SetActive(false);
    }

    private void OnInputSearchUnion()
    {
        // Same keyboard range as the friend search. The handler subscribed here must be removed in
        // OnInputSearchUnionClosed.
        keyborad.Opened(0, 999999999, this.gameObject, "OnSearchUnionConfim");
        keyborad.DelegateInputChanged += DelegateHandleSearchUnionInput;
    }

    private void OnInputSearchUnionClosed()
    {
        keyborad.DelegateInputChanged -= DelegateHandleSearchUnionInput;
    }

    /// <summary>
    /// Sends an application by guild name after checking for empty input and the daily limit. The
    /// reply is not handled in NetWorkMsgProc.
    /// </summary>
    private void OnSearchUnionConfim()
    {
        String message = this.inputOfSearchUnionId.text;
        // Empty input sends nothing.
        if (string.IsNullOrEmpty(message))
        {
            return;
        }
        else
        {
            // No request is sent once the daily application count is used up.
            if (DHSocialUnionListItemCtr.todayRemain <= 0)
            {
                DHUtils.showHallWarning(instance.rootOfWindow,
                    new Vector3(0, 0, -100f),
                    Localization.instance.Get("Social_Union_Apply_Error_Max"),
                    Color.black, 2f, null);
                return;
            }
            Cmd.GuildAddMemberByName info = new Cmd.GuildAddMemberByName();
            info.guildName = message;
            // Sent as message 6541, followed by a waiting window.
            DHMain.App.SendNetworkMsg<Cmd.GuildAddMemberByName>(
                    (MsgNode.E_CMD)6541,
                    info);
            DHUtils.OpenHalfWaitingWindow(null);
        }
    }

    /// <summary>
    /// Prepares the create panel: an empty name, the 15 character cap and a tip filled in with
    /// createUnionLevelLimit.
    /// </summary>
    private void OnUnionCrate()
    {
        inputOfCreateUnionName.text = string.Empty;
        // Matches the upper bound of the name length check in checkIfICanCreateUnion.
        inputOfCreateUnionName.maxChars = 15;
        labelOfCreateUnionTip.text = string.Format(Localization.GetValue("Social_Label_Create_Union_Title_00"), createUnionLevelLimit);
        rootOfCreateUnionPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// Empties the name and hides the panel. checkIfICanCreateUnion also calls it when the level is
    /// too low.
    /// </summary>
    private void OnCloseCreateUnionPanel()
    {
        inputOfCreateUnionName.text = string.Empty;
        rootOfCreateUnionPanel.gameObject.SetActive(false);
    }

    private void onApplyUnion()
    {
    }

    private void OnDeleteTheUnion()
    {
        // NGUI colour markup: [rrggbb] starts the colour and [-] ends it.
        string s1 = "[" + NGUITools.EncodeColor(DHUtils.parColorFromInt255(
                new Vector4(231, 175, 108, 255))) + "]"
                + Localization.GetValue("Socical_Union_Delete_Confim_Title") + "[-]";
        // The query window is given this GameObject and the method name OnDeleteTheUnionConfim,
        // which it uses when the player confirms.
        DHUtils.OpenQueryWindowForUnionType(base.gameObject,
            "OnDeleteTheUnionConfim", s1);
    }

    /// <summary>
    /// Builds its title with the same colour markup as OnDeleteTheUnion and routes the confirmation
    /// to OnQuitTheUnionConfim by name.
    /// </summary>
    private void OnQuitTheUnion()
    {
        string s1 = "[" + NGUITools.EncodeColor(DHUtils.parColorFromInt255(
                new Vector4(231, 175, 108, 255))) + "]"
                + Localization.GetValue("Socical_Union_Quit_Confim_Title") + "[-]";
        DHUtils.OpenQueryWindowForUnionType(base.gameObject,
                "OnQuitTheUnionConfim", s1);
    }

    /// <summary>
    /// The member page's chat button is pointed here when the guild is the player's own.
    /// </summary>
    private void OnChatInUnion()
    {
        // The social window closes before the chat window opens.
        OnClosed();
        DHChatWindowController.instance.OnOpenWithUnionChat();
    }

    private void OnChatSystem()
    {
        OnClosed();
        // Reached from the master notice button that refreshUnionPlayers wires up when there is a
        // new application.
        DHChatWindowController.instance.OnOpenWithSystem();
    }

    /// <summary>
    /// When the member page is showing and the player has no guild, clicking the guild checkbox
    /// switches to the guild list. In every other case it does nothing.
    /// </summary>
    private void OnClickUnionCB(GameObject go)
    {
        if(rootOfUnionPlayers.gameObject.activeSelf)
        {
            if (!checkIfIhaveUnion())
            {
                openUnionListPage();
            }
        }
    }

    /// <summary>
    /// Listener for DelegateSocialDatasRefreshed. With no friend icons yet it builds both tables
    /// and starts their coroutines. Once icons exist it only rebinds the pooled icons.
    /// </summary>
    private void refreshSocialWindow()
    {
        if (rootOfWindow.gameObject.activeSelf
                    && rootOfFriendTap.gameObject.activeSelf
                    && allFriendsObjects.Count <= 0)
        {
            // Clearing also stops the dynamic coroutine, so StartRunningDynamicSocialFriend below
            // always starts from a stopped state.
            clearFriendsObjects();
            // The online table is rebuilt only while it holds 6 or fewer icons. A longer list is
            // kept so paging through it is not thrown away.
            if (allOnlinesObjects.Count <= 6)
            {
                clearOnlinesObjects();
            }

            // m_CurrentInstanceIndex is shared by friend and online icons. It is reset before each
            // list so both tables name their items from 0.
            m_CurrentInstanceIndex = 0;
            // Friends are built in dictionary enumeration order, the same order
            // RefreshSocialMyFriendDataDelegate uses for its indices.
            Dictionary<long, Cmd.CharAttention>.Enumerator enumerator = DHSocialDataController.instance.allFriends.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // The check runs before creation, so at most 10 icons (indices 0 to 9) are
                // instantiated. Entries past that are only reached through the dynamic list
                // refreshing existing icons.
                if (m_CurrentInstanceIndex > 9)
                {
                    break;
                }

                createFriendIcon(enumerator.Current.Value);
            }

            // Pads the friends table to at least 6 slots with empty icons. With 2 friends, 4 empty
            // icons are added. With 6 or more, none are added.
            for (int int32Index = DHSocialDataController.instance.allFriends.Count;
                    int32Index < 6;
                    int32Index++)
            {
                // The second argument counts up to -1. With 2 friends the calls get -4, -3, -2 and
                // -1.
                createEmptyIcon(true, int32Index - 6);
            }

            if (allOnlinesObjects.Count <= 6)
            {
                m_CurrentInstanceIndex = 0;
                // Reuses the same enumerator variable for the online dictionary, which has the
                // same key and value types as the friend dictionary.
                enumerator = DHSocialDataController.instance.allOnlines.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (m_CurrentInstanceIndex > 9)
                    {
                        break;
                    }

                    createOnlineIcon(enumerator.Current.Value);
                }

                // Pads the online table the same way. With 0 online players it adds 6
                // placeholders.
                for (int int32Index = DHSocialDataController.instance.allOnlines.Count;
                        int32Index < 6;
                        int32Index++)
                {
                    createEmptyIcon(false, int32Index - 6);
                }

                tableOfOnline.sorted = true;
                // Repositioning and resetting the scroll happen only when the online table was
                // rebuilt, so a long list keeps its scroll position.
                tableOfOnline.Reposition();
                draggablePanelOfOnline.ResetPosition();
            }

            // The table sorts children by name, and the names are the instance indices, so the
            // table order follows the creation order.
            tableOfFriends.sorted = true;
            tableOfFriends.Reposition();
            draggablePanelOfFriends.ResetPosition();

            StartRunningDynamicSocialFriend(true);
            // The online pull check is started only when not already looping, so two loops never
            // watch the same scroll bar.
            if(!isRunningCheckingUpdateOnlines)
            {
                StartCoroutine("CoroutineCheckIfUpdateOnline");
            }
            // The tutorial call is delayed one frame and made only if the friends tab is still
            // active then.
            StartCoroutine(delayTellTutorialInOnlines());
        }
        else if (rootOfWindow.gameObject.activeSelf
                    && rootOfFriendTap.gameObject.activeSelf
                    && allFriendsObjects.Count > 0)
        {
            if (friendDynamicList != null)
            {
                // Once icons exist, new data only rebinds the pooled icons through the dynamic
                // lists instead of recreating them.
                friendDynamicList.Refresh();
            }

            if (onlineDynamicList != null)
            {
                onlineDynamicList.Refresh();
            }
        }
    }

    /// <summary>
    /// Listener for DelegateRSPGetGuildList, also called directly by openUnionListPage when the
    /// cached guilds are fresh. It returns early unless both the window and the list page are
    /// active.
    /// </summary>
    private void refreshUnionListPage()
    {
        if(!rootOfUnionList.gameObject.activeSelf || !rootOfWindow.gameObject.activeSelf)
        {
            return;
        }

        // The union list is rebuilt only when it has 6 or fewer items. Otherwise the existing
        // items are kept and only the dynamic refresh runs.
        if(allUnionListItems.Count <= 6)
        {
            clearUnionListObjects();
        }
        
        if(rootOfUnionList.gameObject.activeSelf)
        {
            if(allUnionListItems.Count <= 6)
            {
                // Rows are named from 0 again, so table order follows enumeration order.
                m_CurrentUnionDetailInstanceIndex = 0;
                Dictionary<int, Cmd.GuildDetail>.Enumerator
                        enumerator = DHSocialDataController.instance.allGuilds.GetEnumerator();
                while(enumerator.MoveNext())
                {
                    createUnionListItem(enumerator.Current.Value);
                    // The check comes after creation, and createUnionListItem has already advanced
                    // the index, so at most 11 items are built.
                    if(m_CurrentUnionDetailInstanceIndex > 10)
                    {
                        break;
                    }
                }

                // Pads the union list to at least 5 rows with empty items.
                for(int int32Index = DHSocialDataController.instance.allGuilds.Count;
                        int32Index < 5;
                        int32Index++)
                {
                    createUnionListItem(null);
                }

                // The scroll position is reset only after a rebuild, so a long list that was kept
                // stays where it was.
                draggablePanelOfUnionList.ResetPosition();
            }

            StartRunningDynamicUnionList(true);
            if(!isRunningCheckingUpdateUnionList)
            {
                // Starts the pull check only when it is not already looping.
                StartCoroutine("CoroutineCheckIfUpdateUnionList");
            }
        }
        DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.SocialUnionList);
    }

    /// <summary>
    /// Listener for DelegateRSPGetGuildPlayers, also called by the page openers when the cached
    /// detail is fresh. pGID picks the cached member list.
    /// </summary>
    private void refreshUnionPlayers(int pGID)
    {
        // activeInHierarchy also fails when a parent is hidden, not only the object itself.
        if (!rootOfWindow.gameObject.activeInHierarchy
                    || !rootOfUnionPlayers.gameObject.activeInHierarchy)
        {
            return;
        }

        clearUnionPlayersObject();

        m_CurrentUnionDetail = DHSocialDataController.instance.getGuildMemberDetail(pGID);
        // The master is looked up by guildOwnerCid among the members. With no detail, or no member
        // with that cid, the page stays blank.
        m_CurrentUnionDetailMaster = m_CurrentUnionDetail == null ? null
                : m_CurrentUnionDetail.characterShow.Find(c => c.cid == m_CurrentUnionDetail.guildOwnerCid);

        if (m_CurrentUnionDetailMaster == null)
        {
            return;
        }

        // Reads the player's GuildInfo without a null check, so this comparison needs guild info
        // to exist. Other guilds take their name and id from the cached guild list.
        if (pGID == DHMain.playerFunction.GuildInfo.guildId)
        {
            labelOfMyUnionName.text = DHMain.playerFunction.GuildInfo.guildName;
            labelOfMyUnionID.text = Localization.instance.Get("Social_Label_Union2") + "ID: " + DHMain.playerFunction.GuildInfo.guildId;
        }
        else
        {
            Cmd.GuildDetail info = DHSocialDataController.instance.getGuildDetail(pGID);
            if (info == null)
            {
                // A guild missing from the cached list stops the page after the master is known
                // but before any buttons or rows are built.
                return;
            }
            labelOfMyUnionName.text = info.guildName;
            labelOfMyUnionID.text = Localization.instance.Get("Social_Label_Union2") + "ID: " + info.guildId;
        }

        labelOfUnionMasterName.text = m_CurrentUnionDetailMaster.name;

        bool isMax = true;

        if (curUnionPlayersType == UnionPlayersType.UnionList)
        {
            specialCheckUnionDetailMiddleApplyButton(isMax);
        }
        else if (curUnionPlayersType == UnionPlayersType.MyUnion)
        {
            // The player is the master when the guild owner's cid is the local cid. Masters get a
            // delete button and other members a quit button.
            bool isMaster = m_CurrentUnionDetailMaster.cid == DHMain.playerFunction.cid ? true : false;

            buttonOfUnionPlayersLeft.SetActive(true);
            UIButtonMessage buttonMessage = buttonOfUnionPlayersLeft.GetComponent<UIButtonMessage>();
            // The left button calls OnDeleteTheUnion for the master or OnQuitTheUnion for a
            // member.
            buttonMessage.functionName = isMaster ? "OnDeleteTheUnion" : "OnQuitTheUnion";
            UILabel buttonLabel = buttonOfUnionPlayersLeft.GetComponentInChildren<UILabel>();
            buttonLabel.text = isMaster ? Localization.instance.Get("Social_Label_Union_Button_Delete")
                                                    : Localization.instance.Get("Social_Label_Union_Button_Quite");

            buttonOfUnionPlayersRight.SetActive(true);
            UIImageButton imageButton = buttonOfUnionPlayersRight.GetComponent<UIImageButton>();
            if (imageButton != null)
            {
                imageButton.SetEnable(true);
            }
            buttonMessage = buttonOfUnionPlayersRight.GetComponent<UIButtonMessage>();
            buttonMessage.functionName = "OnChatInUnion";
            buttonLabel = buttonOfUnionPlayersRight.GetComponentInChildren<UILabel>();
            buttonLabel.text = Localization.instance.Get("Social_Label_Union_Button_Chat");
        }
        else if (curUnionPlayersType == UnionPlayersType.OtherUnion)
        {
            // A player without a guild viewing another guild gets the apply button, as on a page
            // opened from the list.
            if (!checkIfIhaveUnion())
            {
                specialCheckUnionDetailMiddleApplyButton(isMax);
            }
            else
            {
                // The left and right buttons act on the guild only when it is the player's own
                // guild. Otherwise both are hidden.
                bool isMyUnion = DHMain.playerFunction.GuildInfo.guildId == pGID ? true : false;
                bool isMaster = m_CurrentUnionDetailMaster.cid == DHMain.playerFunction.cid ? true : false;

                buttonOfUnionPlayersLeft.SetActive(true);
                UIButtonMessage buttonMessage = buttonOfUnionPlayersLeft.GetComponent<UIButtonMessage>();

                if (isMyUnion)
                {
                    buttonMessage.functionName = isMaster ? "OnDeleteTheUnion" : "OnQuitTheUnion";
                    UILabel buttonLabel = buttonOfUnionPlayersLeft.GetComponentInChildren<UILabel>();
                    buttonLabel.text = isMaster ? Localization.instance.Get("Social_Label_Union_Button_Delete")
                                                            : Localization.instance.Get("Social_Label_Union_Button_Quite");

                    buttonOfUnionPlayersRight.SetActive(true);
                    UIImageButton imageButton = buttonOfUnionPlayersRight.GetComponent<UIImageButton>();
                    if (imageButton != null)
                    {
                        imageButton.SetEnable(true);
                    }
                    buttonMessage = buttonOfUnionPlayersRight.GetComponent<UIButtonMessage>();
                    buttonMessage.functionName = "OnChatInUnion";
                    buttonLabel = buttonOfUnionPlayersRight.GetComponentInChildren<UILabel>();
                    buttonLabel.text = Localization.instance.Get("Social_Label_Union_Button_Chat");

                    //公会邀请等操作，反复检测
                    if (checkIfHasUnionNotice())
                    {
                        buttonOfUnionMasterNotice.gameObject.SetActive(true);
                        // A new UIButtonMessage is added each time this branch runs.
                        UIButtonMessage cb = buttonOfUnionMasterNotice.gameObject.AddComponent<UIButtonMessage>();
                        cb.target = this.gameObject;
                        cb.functionName = "OnChatSystem";
                    }
                    else
                    {
                        buttonOfUnionMasterNotice.SetActive(false);
                    }
                }
                else
                {
                    buttonOfUnionPlayersLeft.SetActive(false);
                    buttonOfUnionPlayersRight.SetActive(false);
                }
            }
        }

        // Sorted before the rows are built, so index 0 is the master and the row delegate's master
        // flag is true only there.
        SortUnionDetail(m_CurrentUnionDetail, m_CurrentUnionDetailMaster.cid);
        m_CurrentUnionDetailInstanceIndex = 0;
        // At most 10 rows are built. For example, 25 members build rows 0 to 9, and the dynamic
        // list rebinds those rows to show the rest.
        for (int int32Index = 0;
                int32Index < m_CurrentUnionDetail.characterShow.Count && int32Index < 10;
                int32Index++)
        {
            // Index into lastOnline at the same position, which holds because SortUnionDetail
            // refilled both lists to the same length.
            createUnionPlayerItem(m_CurrentUnionDetail.characterShow[int32Index],
                    m_CurrentUnionDetail.lastOnline[int32Index], m_CurrentUnionDetailMaster.cid,
                    DHMain.playerFunction.cid == m_CurrentUnionDetailMaster.cid);
        }

        // Item names are numeric indices, so sorting by number keeps row 10 after row 9.
        tableOfUnionPlayers.isSortedNameWithNumberOnly = true;
        tableOfUnionPlayers.sorted = true;
        tableOfUnionPlayers.Reposition();
        draggablePanelOfUnionPlayers.ResetPosition();

        // The dynamic coroutine starts only after the rows exist, so its first Running call finds
        // a full pool.
        StartRunningDynamicUnionDetail(true);

        // Cleared at the end of a successful build, so OnFriendsActivate handles tab toggles
        // again. Early returns leave it as it was.
        isShowOtherPCUnionDetail = false;
    }

    private void DelegateHandleSearchIdInput(long pId)
    {
        // Shows the keyboard value as its decimal text. For example, 1234 becomes "1234".
        labelOfInputFriendId.text = string.Empty + pId;
    }

    private void DelegateHandleSearchUnionInput(long pUID)
    {
        // Same conversion for the guild search label.
        labelOfSearchUnionID.text = string.Empty + pUID;
    }

    private void DelegateOpenOtherCharacterSuccess()
    {
        if (labelOfFriendsTitle != null)
        {
            labelOfFriendsTitle.enabled = false;
        }
    }

    private void DelegateCloseOtherCharacterFinished()
    {
        if (labelOfFriendsTitle != null)
        {
            labelOfFriendsTitle.enabled = true;
        }
    }

    /// <summary>
    /// Builds a CharAttention for pCs and broadcasts it so another character's profile opens.
    /// Returns at once for a null pCs.
    /// </summary>
    public void OpenOtherSocialSelection(Cmd.CharacterShow pCs)
    {
        if(pCs == null)
        {
            return;
        }

        // Looks in friends first, then online players.
        Cmd.CharAttention attention = DHSocialDataController.instance.getFriendInfoByCID(pCs.cid);
        if(attention == null)
        {
            attention = DHSocialDataController.instance.getOnlineInfoByCid(pCs.cid);
        }

        if(attention == null)
        {
            // Players found in neither list get a record built from the shown data, with relation
            // 0, which opens as a non-friend.
            attention = new Cmd.CharAttention();
            attention.cid = pCs.cid;
            attention.name = pCs.name;
            attention.offline = 0;
            attention.pid = pCs.pid;
            attention.plv = pCs.p_lv;
            attention.relation = 0;
            attention.vlv = pCs.vip_lv;
        }

        if(attention != null)
        {
            // A relation above 0 opens the profile as a friend. A record built here always has
            // relation 0.
            Messenger.Broadcast<bool, Cmd.CharAttention>(
                    "DelegateShowOtherCharacter",
                    attention.relation > 0 ? true : false,
                    attention);
        }
    }

    /// <summary>
    /// Sends an add request for cid as message 6020 unless the friend list is full. No waiting
    /// window is opened here.
    /// </summary>
    public void DoAddFriend(int cid)
    {
        // The friend list is capped at 300. At the cap, a warning is shown and no request is sent.
        if (DHSocialDataController.instance.allFriends.Count >= 300)
        {
            DHUtils.showHallWarning(instance.rootOfWindow,
                new Vector3(0, 0, -55f),
                Localization.instance.Get("609"),
                Color.black, 1f, null);
            return;
        }

        Cmd.CharAttention attention = new Cmd.CharAttention();
        attention.cid = cid;
        bool flag = false;
        // A cid is added to mQuicklyAddFriends only once, but the add request is sent every time.
        for (int i = 0; i < mQuicklyAddFriends.Count; i++)
        {
            if (mQuicklyAddFriends[i].cid == cid)
            {
                flag = true;
            }
        }
        if (!flag)
        {
            mQuicklyAddFriends.Add(attention);
        }
        Cmd.AttentionAddFriend info = new Cmd.AttentionAddFriend();
        info.cid = cid;
        // The request is sent even when the cid was already in mQuicklyAddFriends.
        DHMain.App.SendNetworkMsg<Cmd.AttentionAddFriend>((MsgNode.E_CMD)6020, info);
    }

    /// <summary>
    /// Static but uses instance.rootOfWindow, so it needs a started controller.
    /// </summary>
    public static void AddFriendByName(string n)
    {
        // Returns before the limit check, so empty input shows no warning.
        if (string.IsNullOrEmpty(n))
        {
            return;
        }
        // Reads allFriends.Count, so the data controller and its friend dictionary must exist
        // before this runs.
        if (DHSocialDataController.instance.allFriends.Count >= 300)
        {
            DHUtils.showHallWarning(instance.rootOfWindow,
                new Vector3(0, 0, -55f),
                Localization.instance.Get("609"),
                Color.black, 1f, null);
            return;
        }

        // The waiting window is given a 5 second value.
        DHUtils.OpenHalfWaitingWindow(string.Empty,
            null,null,5f);
        Cmd.AttentionAddFriendByName info = new Cmd.AttentionAddFriendByName();
        info.name = n;
        // Sent as message 6021 after the waiting window opens, so the window is up while the reply
        // is pending.
        DHMain.App.SendNetworkMsg<Cmd.AttentionAddFriendByName>(
                (MsgNode.E_CMD)6021, info);
    }

    /// <summary>
    /// Runs when the paid help confirm is closed. It clears the help flag like the other failed
    /// paths.
    /// </summary>
    private void CancelEnterBattle()
    {
        DHLivenessWindow.ClickHelpOtherButton = false;
    }

    private void OnGotoUnionHelp()
    {
        // Opens the help panel with the guild help type through a Messenger broadcast, which does
        // nothing unless a listener is registered.
        Messenger.Broadcast<DHSSHelpDescPanel.Type>("OpenHelpDescPanel", DHSSHelpDescPanel.Type.E_TYPE_GUILD);
    }
}
