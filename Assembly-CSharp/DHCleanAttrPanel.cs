/*
 * Shows the attributes of the item being cleaned, one row per recognised key. Each row has a lock
 * checkbox and a label with the current value. When a clean result is passed in, the label also
 * shows a coloured change, and a second column shows the maximum values. Damage keys J and K are
 * merged into one averaged SHANGHAI row. Lock keys kept in mLockAttrKey survive re-showing the
 * same serial id and feed CalculateLockPrice and GetLockedAttr. OnAttrLocked edits those keys and
 * asks DHCleanAttrWindow to reprice. The static Ex methods reach the panel through mSelf.
 */
using Cmd;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHCleanAttrPanel : MonoBehaviour
{
    #region Field and Layout
    /// <summary>
    /// Unit cost of one lock; CalculateLockPrice returns null while this is unassigned.
    /// </summary>
    public Price lockPrice;

    public UILabel mItemNameLabel1;

    public GameObject mCheckboxLockPrefab;

    /// <summary>
    /// True from the start of row building until one frame later; CheckIfLockedAll reports false
    /// during that time.
    /// </summary>
    bool mIsInstancing = false;

    private UIDraggablePanel mDraggablePanel;

    /// <summary>
    /// Checkbox and label objects of the current-value column, destroyed together by
    /// DestroyFromAttrGo.
    /// </summary>
    private List<GameObject> mAttrGoList = new List<GameObject>();

    /// <summary>
    /// Labels of the maximum-value column, destroyed by DestroyToAttrGo.
    /// </summary>
    private List<GameObject> mAttrGoList2 = new List<GameObject>();

    /// <summary>
    /// Serial id of the item whose rows were last built, used to decide whether the lock keys still
    /// apply. Starting at -1 makes the first item shown clear the key list.
    /// </summary>
    private long mPreCleanItemSerId = -1;

    public List<string> mLockAttrKey = new List<string>(); // 已经被顾客锁住的属性key

    /// <summary>
    /// Set to -1 when there is no clean result and to 1 when a result is given. It ends as 1 only
    /// if at least one row improved and no row got worse; otherwise it ends as 0.
    /// </summary>
    public int mIsPerfectCleanID = -1; // is Perfect Clean

    /// <summary>
    /// Checkboxes of the current rows, the set CheckIfLockedAll inspects.
    /// </summary>
    private List<UICheckbox> mCheckboxs = new List<UICheckbox>();
    #endregion

    #region Init and Finalize
    /// <summary>
    /// Last awoken instance, reached by the static Ex wrappers and reset to null on destroy.
    /// </summary>
    static DHCleanAttrPanel mSelf = null;

    void Awake()
    {
        mSelf = this;
        mItemNameLabel1.lineWidth = 0;

        // The prefab stays hidden; each clone is activated explicitly when a row is built.
        mCheckboxLockPrefab.SetActive(false);
    }

    void Start()
    {
        // May be null when the component is absent; DestroyAllAttrGo checks for that.
        mDraggablePanel = GetComponent< UIDraggablePanel >();
    }

    void Update()
    {
    }

    void OnDestroy()
    {
        mSelf = null;
    }

    void OnDisable()
    {
        // Reopening the panel starts with no keys. mPreCleanItemSerId is kept, so showing the same
        // item again restores no checks.
        mLockAttrKey.Clear();
    }
    #endregion Init and Finalize

    #region Method
    public void Clear()
    {
        DestroyAllAttrGo();
    }

    public Price CalculateLockPrice()
    {
        // Each locked key adds lockPrice.price once, except SHANGHAI, which adds it twice because
        // it stands for both J and K. Example: unit 10 with locks {S, SHANGHAI} gives 10 + 20 =
        // 30.
        if (lockPrice == null)
        {
            return null;
        }

        Price price = new Price();
        price.priceType = lockPrice.priceType;
        for (int i = 0; i < mLockAttrKey.Count; ++i)
        {
            if (mLockAttrKey[i] != "SHANGHAI")
                price.price += lockPrice.price;
            else
                price.price += lockPrice.price * 2;
        }
        return price;
    }

    // 销毁源装备属性显示列表
    void DestroyAllAttrGo()
    {
        // Both columns are cleared before the scroll view is reset.
        DestroyFromAttrGo();
        DestroyToAttrGo();

        if (mDraggablePanel != null)
        {
            // Moves the scroll content back to its start and zeroes the clip offset while keeping
            // the clip size (z, w), so the next list is shown from the top.
            mDraggablePanel.transform.localPosition = new Vector3( 240f, 20f, -1f);
            mDraggablePanel.panel.clipRange = new Vector4(0, 0, (float)mDraggablePanel.panel.clipRange.z, (float)mDraggablePanel.panel.clipRange.w);
        }
    }

    void DestroyFromAttrGo()
    {
        foreach (GameObject go in mAttrGoList)
        {
            // Immediate destruction removes the old rows before new ones are created in the same
            // frame.
            DestroyImmediate(go);
        }
        mAttrGoList.Clear();

        mItemNameLabel1.text = string.Empty;

        // The list of checkbox references is cleared; their objects are in mAttrGoList and were
        // destroyed above.
        mCheckboxs.Clear();

        mIsInstancing = false;
    }

    // 销毁预览属性显示列表
    void DestroyToAttrGo()
    {
        foreach (GameObject go in mAttrGoList2)
        {
            DestroyImmediate(go);
        }
        mAttrGoList2.Clear();
    }

    /// <summary>
    /// Does nothing when no panel instance exists.
    /// </summary>
    public static void DestroyAllAttrGoEx()
    {
        if (mSelf != null)
        {
            mSelf.DestroyAllAttrGo();
        }
    }

    // 显示源装备属性
    void ShowAttrs(BagItem bagItem, string newAttrs, string maxAttrs)
    {
        // Rebuilds both columns from scratch. newAttrs is the cleaned result string and maxAttrs
        // the maximum values; either may be null or empty, which skips the change display or the
        // maximum column.
        DestroyFromAttrGo();
        DestroyToAttrGo();

        // Checkboxes sit at x = -210 and labels at x = -130, with rows 44 apart going down from y
        // = 80. Example: row 2 sits at y = 80 - 88 = -8.
        int offsetY = -210;
        int startY = 80;
        int interval = 44;
        int row = 0;

        mItemNameLabel1.color = DHBagUtils.GetQualityColor(bagItem.part, bagItem.quality);
        mItemNameLabel1.text = bagItem.name + (bagItem.strength_lv >= 1 ? " [99FF33]+" + bagItem.strength_lv : string.Empty);

        ArrayList fromAttrList = DHBagUtils.ParseCombatAttr(bagItem.attr);
        // Left null when there is no clean result, so the change stays 0 for every row.
        ArrayList toAttrList = null != newAttrs && newAttrs.Length > 0 ? DHBagUtils.ParseCombatAttr(newAttrs) : null;

        if (null != newAttrs && newAttrs.Length > 0)
        {
            mIsPerfectCleanID = 1; // could be Perfect Clean, all good from the begin
        }
        else
        {
            mIsPerfectCleanID = -1; // have not try clean yet
        }
        bool isHaveBetterAttr = false;

        mIsInstancing = true;
        // If either J or K is present, both values are parsed, averaged and replaced by one
        // SHANGHAI entry at the front. Example: J=100 and K=151 give (251 * 0.5) truncated to 125.
        if (DHBagUtils.CheckIfContainCombatAttr(fromAttrList, "J") ||
            DHBagUtils.CheckIfContainCombatAttr(fromAttrList, "K"))
        {
            int minDamage = int.Parse(DHBagUtils.GetCombatAttrValue(fromAttrList, "J"));
            int maxDamage = int.Parse(DHBagUtils.GetCombatAttrValue(fromAttrList, "K"));
            int avg = (int)((minDamage + maxDamage) * 0.5f);
            DHBagUtils.RemoveCombatAttr(fromAttrList, "J");
            DHBagUtils.RemoveCombatAttr(fromAttrList, "K");

            DHBagUtils.ItemRegexAttr attr = new DHBagUtils.ItemRegexAttr();
            attr.m_key = "SHANGHAI";
            attr.m_value = avg + string.Empty;
            fromAttrList.Insert(0, attr);

            // The result list is merged the same way, but only when the source item had J or K, so
            // both lists use the same keys.
            if (null != toAttrList && toAttrList.Count > 0)
            {
                minDamage = int.Parse(DHBagUtils.GetCombatAttrValue(toAttrList, "J"));
                maxDamage = int.Parse(DHBagUtils.GetCombatAttrValue(toAttrList, "K"));
                avg = (int)((minDamage + maxDamage) * 0.5f);
                DHBagUtils.RemoveCombatAttr(toAttrList, "J");
                DHBagUtils.RemoveCombatAttr(toAttrList, "K");

                attr = new DHBagUtils.ItemRegexAttr();
                attr.m_key = "SHANGHAI";
                attr.m_value = avg + string.Empty;
                toAttrList.Insert(0, attr);
            }
        }

        // Keys outside the case list produce no row and no checkbox.
        foreach (DHBagUtils.ItemRegexAttr combatAttrInfo in fromAttrList)
        {
            switch (combatAttrInfo.m_key)
            {
                #region DEF_CASES
                case "S":
                case "D":
                case "I":
                case "V":
                case "R":
                case "C":
                case "M":
                case "G":
                case "F":
                case "B":
                case "E":
                case "L":
                case "N":
                case "P":
                case "H":
                case "U":
                case "A":
                case "CA":
                case "MA":
                case "RA":
                case "SHANGHAI":
                    #endregion

                    GameObject label = (GameObject)(Instantiate(UnityEngine.Resources.Load("Prefabs/ui/other/UILabel")));
                    label.layer = LayerMask.NameToLayer("ui");
                    label.transform.parent = transform;
                    label.transform.localScale = new Vector3(16f, 16f, 1f);
                    label.transform.localPosition = new Vector3(offsetY + 80, startY - interval * row, 0f);
                    DHUILabel uiLabel = label.GetComponent< DHUILabel >();
                    uiLabel.pivot = UIWidget.Pivot.Left;
                    uiLabel.color = DHUtils.mStaStdAttrAffixColor;
                    uiLabel.SetFont(DHScripts.DHFontType.eMsyhFont, 16);
                    uiLabel.name = "attr" + row;

                    // The clone is named by the attribute key; OnAttrLocked uses that name as the
                    // lock key.
                    GameObject obj = (GameObject)(Instantiate(mCheckboxLockPrefab));
                    if (obj != null)
                    {
                        obj.name = combatAttrInfo.m_key;
                        obj.transform.parent = transform;
                        obj.transform.localScale = Vector3.one;
                        obj.SetActive(true);
                        obj.layer = LayerMask.NameToLayer("ui");
                        obj.transform.localPosition = new Vector3(offsetY, startY - interval * row + 2, 0f);
                        UICheckbox checkBox = obj.GetComponent<UICheckbox>();
                        if (checkBox != null)
                        {
                            mCheckboxs.Add(checkBox);
                            checkBox.eventReceiver = gameObject;
                            // Every state change of this checkbox is routed to OnAttrLocked with
                            // the checkbox object.
                            checkBox.onStateChangeWithObj = OnAttrLocked;
                        }

                        // A different serial id empties the lock list on the first row and records
                        // the new id; later rows then find it equal. For the same item, a row
                        // whose key is still locked gets its checkbox checked again.
                        if (mPreCleanItemSerId != bagItem.ser_id)
                        {
                            mLockAttrKey.Clear();
                            mPreCleanItemSerId = bagItem.ser_id;
                        }
                        else
                        {
                            for (int i = 0; i < mLockAttrKey.Count; ++i)
                            {
                                if (combatAttrInfo.m_key == mLockAttrKey[i])
                                {
                                    if (checkBox != null)
                                    {
                                        checkBox.isChecked = true;
                                    }
                                    break;
                                }
                            }
                        }
                    }

                    var fromValue = int.Parse(DHBagUtils.GetCombatAttrValue(fromAttrList, combatAttrInfo.m_key));
                    var toValue = int.Parse(DHBagUtils.GetCombatAttrValue(toAttrList, combatAttrInfo.m_key));
                    // The change is shown only when result rows exist and the new value is
                    // positive. Example: 120 becoming 150 shows +30 in green. For per-mille keys
                    // both numbers are scaled by 0.1, so 55 becoming 70 shows 5.5 with +1.5.
                    int delta = (null != toAttrList && toAttrList.Count > 0 && toValue > 0) ? (toValue - fromValue) : 0;
                    if (delta > 0)
                    {
                        isHaveBetterAttr = true;
                        if (DHBagUtils.AffixIsPermillage(combatAttrInfo.m_key))
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue * 0.1f) + " [99FF33](+" + delta * 0.1f;
                        }
                        else
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue) + " [99FF33](+" + delta;
                        }

                        // The closing bracket takes a percent sign whenever the formatted text
                        // already contains one, so percentage attributes read like "(+1.5%)".
                        if (uiLabel.text.Contains("%"))
                        {
                            uiLabel.text += "%)";
                        }
                        else
                        {
                            uiLabel.text += ")";
                        }
                    }
                    else if (delta < 0)
                    {
                        // One worse row is enough to rule out a perfect clean.
                        mIsPerfectCleanID = 0; // NOT Perfect Clean
                        if (DHBagUtils.AffixIsPermillage(combatAttrInfo.m_key))
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue * 0.1f) + " [ff0000](" + delta * 0.1f;
                        }
                        else
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue) + " [ff0000](" + delta;
                        }

                        if (uiLabel.text.Contains("%"))
                        {
                            uiLabel.text += "%)";
                        }
                        else
                        {
                            uiLabel.text += ")";
                        }
                    }
                    else
                    {
                        if (DHBagUtils.AffixIsPermillage(combatAttrInfo.m_key))
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue * 0.1f);
                        }
                        else
                        {
                            uiLabel.text = string.Format(Localization.instance.Get(combatAttrInfo.m_key), fromValue);
                        }

                        // An unchanged row gets a green "+0" only when a result exists and the key
                        // is unlocked; locked rows show just their value.
                        if (!CheckIfLockValue(combatAttrInfo.m_key) && null != toAttrList && toAttrList.Count > 0)
                        {
                            uiLabel.text += " [99FF33](+0";
                            if (uiLabel.text.Contains("%"))
                            {
                                uiLabel.text += "%)";
                            }
                            else
                            {
                                uiLabel.text += ")";
                            }
                        }
                    }

                    // Checkbox and label are both tracked, so DestroyFromAttrGo removes the whole
                    // row.
                    mAttrGoList.Add(obj);
                    mAttrGoList.Add(label);
                    ++row;
                    break;
            }
        }

        // A result that improves nothing is not perfect, even if nothing got worse.
        if (!isHaveBetterAttr && mIsPerfectCleanID == 1)
        {
            mIsPerfectCleanID = 0;
        }

        // 生成装备属性满级值
        if (null != maxAttrs && maxAttrs.Length > 0)
        {
            // The maximum column reuses the row spacing, with labels at x = 70 and the row count
            // reset to 0. Only J is checked for the merge here.
            offsetY = 70;
            row = 0;

            ArrayList maxAttrList = DHBagUtils.ParseCombatAttr(maxAttrs);

            if (DHBagUtils.CheckIfContainCombatAttr(maxAttrList, "J"))
            {
                int minDamage = int.Parse(DHBagUtils.GetCombatAttrValue(maxAttrList, "J"));
                int maxDamage = int.Parse(DHBagUtils.GetCombatAttrValue(maxAttrList, "K"));
                int avg = (int)((minDamage + maxDamage) * 0.5f);
                DHBagUtils.RemoveCombatAttr(maxAttrList, "J");
                DHBagUtils.RemoveCombatAttr(maxAttrList, "K");

                DHBagUtils.ItemRegexAttr attr = new DHBagUtils.ItemRegexAttr();
                attr.m_key = "SHANGHAI";
                attr.m_value = avg + string.Empty;
                maxAttrList.Insert(0, attr);
            }

            foreach (DHBagUtils.ItemRegexAttr combatAttrInfo in maxAttrList)
            {
                switch (combatAttrInfo.m_key)
                {
                    #region DEF_CASES
                    case "S":
                    case "D":
                    case "I":
                    case "V":
                    case "R":
                    case "C":
                    case "M":
                    case "G":
                    case "F":
                    case "B":
                    case "E":
                    case "L":
                    case "N":
                    case "P":
                    case "H":
                    case "U":
                    case "A":
                    case "CA":
                    case "MA":
                    case "RA":
                    case "SHANGHAI":
                        #endregion

                        GameObject label = (GameObject)(Instantiate(UnityEngine.Resources.Load("Prefabs/ui/other/UILabel")));
                        label.layer = LayerMask.NameToLayer("ui");
                        label.transform.parent = transform;
                        label.transform.localScale = new Vector3(16f, 16f, 1f);
                        label.transform.localPosition = new Vector3(offsetY, startY - interval * row, 0f);
                        DHUILabel uiLabel = label.GetComponent< DHUILabel >();
                        uiLabel.pivot = UIWidget.Pivot.Left;
                        uiLabel.color = DHUtils.mStaStdAttrAffixColor;
                        uiLabel.SetFont(DHScripts.DHFontType.eMsyhFont, 16);
                        uiLabel.name = "max" + row;

                        int value = int.Parse(combatAttrInfo.m_value);

                        if (DHBagUtils.AffixIsPermillage(combatAttrInfo.m_key))
                        {
                            // Maximum labels use localization keys prefixed with CLEAN_. The text
                            // is then wrapped with the CLEAN_ATTR_MAX_TITLE prefix and a closing
                            // bracket.
                            uiLabel.text = string.Format(Localization.instance.Get("CLEAN_" + combatAttrInfo.m_key), value * 0.1f);
                        }
                        else
                        {
                            uiLabel.text = string.Format(Localization.instance.Get("CLEAN_" + combatAttrInfo.m_key), value);
                        }
                        uiLabel.text = Localization.GetValue("CLEAN_ATTR_MAX_TITLE") + uiLabel.text + ")";

                        mAttrGoList2.Add(label);
                        ++row;
                        break;
                }
            }
        }

        // The instancing flag is cleared one frame after the rows are built.
        StartCoroutine(IEDelayResetInstancing());
    }

    IEnumerator IEDelayResetInstancing()
    {
        // Waits one frame before clearing the flag.
        yield return null;

        mIsInstancing = false;
    }

    public static void ShowAttrsEx(BagItem bagItem, string newAttrs, string maxAttrs)
    {
        if (mSelf != null)
        {
            mSelf.ShowAttrs(bagItem, newAttrs, maxAttrs);
        }
    }
    #endregion

    #region Handler
    // 锁定或者解锁某属性
    void OnAttrLocked(GameObject go, bool isChecked)
    {
        // A checked box adds its key once and reprices. If every checkbox is now checked, it plays
        // an error sound, shows a popup and unchecks this box again. The key added above is
        // removed only if that uncheck raises this handler again. An unchecked box removes its key
        // and reprices.
        if (isChecked)
        {
            string name = go.name;
            if (!mLockAttrKey.Contains(name))
            {
                mLockAttrKey.Add(go.name);
                DHCleanAttrWindow.Self.UpdatePrice();
            }
            if (CheckIfLockedAll())
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError3, 0f);
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("CLEAN_ATTR_LOCK_ALL_ERROR"));
                UICheckbox cb = go.GetComponent< UICheckbox >();
                if (cb != null)
                {
                    cb.isChecked = false;
                }
                return;
            }
        }
        else
        {
            string name = go.name;
            if (mLockAttrKey.Contains(go.name))
            {
                mLockAttrKey.Remove(go.name);
                DHCleanAttrWindow.Self.UpdatePrice();
            }
        }
    }
    #endregion

    // 全部属性都锁住了吗？
    public bool CheckIfLockedAll()
    {
        // While rows are being built this always answers false. After that, an empty checkbox list
        // counts as fully locked.
        if (mIsInstancing)
        {
            return false;
        }

        for (int i = 0; i < mCheckboxs.Count; ++i)
        {
            if (!mCheckboxs[i].isChecked)
            {
                return false;
            }
        }
        return true;
    }

    private bool CheckIfLockValue(string key)
    {
        // Linear search of the lock keys; the null check lets a null list count as no locks.
        for (int i = 0; null != mLockAttrKey && i < mLockAttrKey.Count; ++i)
        {
            if (mLockAttrKey[i] == key)
            {
                return true;
            }
        }
        return false;
    }

    public List<string> GetLockedAttr()
    {
        // Copies the lock keys in order, expanding SHANGHAI into J and K, each added at most once.
        // Example: {S, SHANGHAI} becomes [S, J, K].
        List<string> lockedAttr = new List<string>();
        for (int i = 0; i < mLockAttrKey.Count; ++i)
        {
            if (mLockAttrKey[i] != "SHANGHAI")
            {
                lockedAttr.Add(mLockAttrKey[i]);
            }
            else
            {
                if (!lockedAttr.Contains("J"))
                {
                    lockedAttr.Add("J");
                }
                if (!lockedAttr.Contains("K"))
                {
                    lockedAttr.Add("K");
                }
            }
        }
        return lockedAttr;
    }
}
