/*
 * Handles paging of the instance map. Buttons set InstanceMapWindowMain.mStaCurrIndex directly,
 * while horizontal swipes ask the window to change page. Update eases the shared page root toward
 * that index every frame. The swipe direction found in OnDrag is kept in flags until OnPress acts
 * on it and clears them.
 */
using UnityEngine;

/// <summary>
/// 副本迷宫地图拖动处理
/// </summary>
public class DHInstanceMapDrag : MonoBehaviour
{
    private GameObject mMapPageRoot;
    public GameObject mMapPage;
    public GameObject mPrevPageBtn;
    public GameObject mNextPageBtn;
    public GameObject mPageLabel;

    public int mIndex;
    private bool isOnTouch = false;
    private bool isOnMovingLeft = false;
    private bool isOnMovingRight = false;
    private bool isOnDragging = false;

    void Awake()
    {
        DHUtils.SetUIButtonMessageCB(gameObject, mPrevPageBtn, "EnterPrevPage");
        DHUtils.SetButtonSoundName(mPrevPageBtn, "click1");

        DHUtils.SetUIButtonMessageCB(gameObject, mNextPageBtn, "EnterNextPage");
        DHUtils.SetButtonSoundName(mNextPageBtn, "click1");
        
        mMapPageRoot = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mMapPageRoot;
    }

    void EnterPrevPage()
    {
        // The bounds are shared index 0 and mStaMaxPage, but the new index is taken from this
        // page's own mIndex.
        if (InstanceMapWindowMain.mStaCurrIndex == 0)
        {
            return;
        }
        InstanceMapWindowMain.mStaCurrIndex = mIndex - 1;
    }

    void EnterNextPage()
    {
        if (InstanceMapWindowMain.mStaCurrIndex == InstanceMapWindowMain.mStaMaxPage)
        {
            return;
        }
        InstanceMapWindowMain.mStaCurrIndex = mIndex + 1;
    }

    //页面移动的Tween动画
    void Update()
    {
        // Pages are 1300 units apart, so index 2 targets x = -2600. Moving deltaTime*3 of the
        // remaining distance each frame gives an ease-out slide.
        mMapPageRoot.transform.localPosition = Vector3.Lerp(mMapPageRoot.transform.localPosition, new Vector3(-InstanceMapWindowMain.mStaCurrIndex * 1300, 0, 0), Time.deltaTime * 3);
    }

    //拖动页面
    void OnDrag(Vector2 delta)
    {
        if (isOnTouch == false)
        {
            // A swipe needs at least 5 units of sideways movement, and at least five times as much
            // sideways as vertical movement: (10, 2) counts, but (10, 3) does not.
            if (delta.x >= 5)
            {
                if (delta.y == 0 || delta.x / Mathf.Abs(delta.y) >= 5)
                {
                    isOnMovingRight = true;
                    isOnMovingLeft = false;
                    isOnDragging = true;
                }
            }
            else if (delta.x <= -5)
            {
                if (delta.y == 0 || (-delta.x / Mathf.Abs(delta.y)) >= 5)
                {
                    isOnMovingLeft = true;
                    isOnMovingRight = false;
                    isOnDragging = true;
                }
            }
        }
    }

    void OnPress(bool pressed)
    {
        // A leftward swipe brings in the next page and a rightward one the previous page. The
        // flags are then reset so a later press does not repeat the turn.
        if (isOnMovingLeft == true)
        {
            InstanceMapWindowMain.mStaInstanceMapWindowSelf.EnterNextPage();
        }
        else if (isOnMovingRight == true)
        {
            InstanceMapWindowMain.mStaInstanceMapWindowSelf.EnterPrevPage();
        }
        isOnTouch = false;
        isOnMovingRight = false;
        isOnMovingLeft = false;
    }
}
