/*
 * Builds a paged view with one card per VIP level and ten page dots. Awake creates the dots and
 * hooks RefreshPageNum to the end of each centering. Show replaces the cards with one per vipArr
 * entry and asks the grid to reposition. RecenterCurrObj then runs 0.2 seconds later, gives the
 * grid that time to lay out, and centers the card for the player's level. It does this only once
 * per enable, because mNeedUpdate is set in OnEnable.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHRechargeVipIntroPanel : MonoBehaviour
{
    // 一共10级vip，具体vip等级
    private const int CST_MAX_VIP_NUM = 10;
    public GameObject mDragPanel;
    public GameObject mPageNumPanel;
    public UIAtlas mPageNumAtlas;

    // 翻页指示
    private List<UISprite> mPageSpriteList = new List<UISprite>();
    // 加入到Grid的gameobjects
    private List<GameObject> mItemList = new List<GameObject>();
    private UIGrid mGridCS;
    private UICenterOnChild m_centerCS;
    /// <summary>
    /// Looked up when first needed and cached afterwards.
    /// </summary>
    UICenterOnChild centerCS
    {
        get
        {
            if (m_centerCS == null)
            {
                m_centerCS = mDragPanel.GetComponent<UICenterOnChild>();
            }
            return m_centerCS;
        }
    }

    private bool mNeedUpdate;
    
    // Use this for initialization
	void Awake ()
    {
        mGridCS = mDragPanel.GetComponent<UIGrid>();
       
        for (int i = 0; i < CST_MAX_VIP_NUM; i++)
        {
            UISprite pageSprite;
            pageSprite = NGUITools.AddSprite(mPageNumPanel, mPageNumAtlas, "page_label_bg");
            pageSprite.name = "page" + i;
            // Dots are 30 units apart: dot 0 sits at x = -140 and dot 9 at x = 130.
            pageSprite.transform.localPosition = new Vector3(-140 + i * 30, 0, -1);
            if (i == 0)
            {
                pageSprite.spriteName = "page_label_hilited";
            }
    
            pageSprite.MakePixelPerfect();
            mPageSpriteList.Add(pageSprite);
        }

        // Runs after every centering, including swipes by the user, so the highlighted dot follows
        // the centered card.
        centerCS.onFinished = RefreshPageNum;
	}

    void OnEnable()
    {
        mNeedUpdate = true;
    }

    // 刷新翻页指示
    void RefreshPageNum()
    {
        if (centerCS.centeredObject == null)
        {
            return;
        }
        
        DHRechargeVipLvIntroItem vipIntroItem = centerCS.centeredObject.GetComponent<DHRechargeVipLvIntroItem>();

        if (vipIntroItem == null)
        {
            return;
        }
    
        // The dot whose list position equals the card's mIndex (its VIP level minus 1) is
        // highlighted; the others are reset.
        foreach (UISprite item in mPageSpriteList)
        {
            if (mPageSpriteList.IndexOf(item) == vipIntroItem.mIndex)
            {
                item.spriteName = "page_label_hilited";
            }
            else
            {
                item.spriteName = "page_label_bg";
            }

            item.MakePixelPerfect();
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    // 让指定的对象移动到中心
    void RecenterCurrObj()
    {
        if (mNeedUpdate)
        {
            mNeedUpdate = false;

            // Needs exactly ten cards and a level of at most 10; otherwise an error dialog shows
            // and nothing is centered.
            if (mItemList.Count == CST_MAX_VIP_NUM && DHMain.playerFunction.VipLv <= CST_MAX_VIP_NUM)
            {
                // 如果VIP等级为0，则显示VIP1
                if (DHMain.playerFunction.VipLv == 0)
                {
                    centerCS.RecenterConst(mItemList[0]);
                }
                else if (DHMain.playerFunction.VipLv == 10)
                {
                    centerCS.RecenterConst(mItemList[DHMain.playerFunction.VipLv - 1]);
                }
                else
                {
                    // For levels 1 to 9 the card at index VipLv is used, which is the next level's
                    // card when vipArr lists levels 1 to 10 in order; for example, level 3 centers
                    // index 3, the VIP4 card.
                    centerCS.RecenterConst(mItemList[DHMain.playerFunction.VipLv]);
                }

                RefreshPageNum();
            }
            else
            {
                DHUtils.OpenCommonDialog("ERROR 2009");
            }
        }
    }

    void Clear()
    {
        foreach (GameObject item in mItemList)
        {
            // Destroys at once rather than at the end of the frame, so the old cards are gone
            // before the grid repositions the new ones.
            DestroyImmediate(item);    
        }

        mItemList.Clear();
    }

    public void Show(Cmd.SystemRechargeInfo info)
    {
        Clear();
        foreach (Cmd.SystemRechargeInfo.Vip item in info.vipArr)
        {
            GameObject itemPrefab = (GameObject)Instantiate(Resources.Load("Prefabs/Recharge/VipLvIntroItem"));
            if (itemPrefab != null)
            {
                itemPrefab.transform.parent = mDragPanel.transform;
                itemPrefab.transform.localScale = Vector3.one;
                itemPrefab.transform.localPosition = Vector3.zero;
                
                // Levels below 10 get a leading zero, so "vipLvItem09" compares before
                // "vipLvItem10" as a string.
                if (item.vipLv < CST_MAX_VIP_NUM)
                {
                    itemPrefab.name = "vipLvItem0" + item.vipLv;
                }
                else
                {
                    itemPrefab.name = "vipLvItem" + item.vipLv;
                }
            
                DHRechargeVipLvIntroItem vipLvIntroItem = itemPrefab.GetComponent<DHRechargeVipLvIntroItem>();
                vipLvIntroItem.SetInfo(item);
                mItemList.Add(itemPrefab);
            }
        }

        // 重新排序
        mGridCS.repositionNow = true;
        // Called by name, so renaming RecenterCurrObj breaks the delayed call.
        Invoke("RecenterCurrObj", 0.2f);
    }
}
