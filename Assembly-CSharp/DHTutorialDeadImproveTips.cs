/*
 * Shows a one-time arrow on the hall's improve button after the player has died ten times while
 * this component is enabled. Each death message raises an in-memory counter, and the tenth death
 * turns checking on. Update then starts a TipsHall step when the town scene, the hall UI and the
 * bag window state allow it, and runs that step every frame. When the step exits, it writes 1 to a
 * PlayerPrefs key and sets m_isEnd on the Self instance, so the next Update removes the component
 * and checkIfEnd reports true.
 */
using UnityEngine;

/// <summary>
/// 多次死亡后的强化TIPS
/// 出现条件: 死亡10次 && 城镇
/// </summary>
public class DHTutorialDeadImproveTips : MonoBehaviour
{
    /// <summary>
    /// Start sets this and OnDestroy clears it. TipsHall.exit reaches the owner through Self, so a
    /// step must not exit before Start has run.
    /// </summary>
    static DHTutorialDeadImproveTips mSelf = null;
    static public DHTutorialDeadImproveTips Self
    {
        get
        {
            return mSelf;
        }
    }

    private enum Type
    {
        dead2=1,
    }
    public bool m_isEnd = false;

    CommonTipStep currentTip = null;
    DHBattleHallUI uis=null;
    
    bool m_isActive = false;
    int m_dead_count = 0;

    static int getTipCount(DHTutorialDeadImproveTips.Type pType)
    {
        // The key is _Prefix followed by "DI" and the enum's number, for example _Prefix + "DI1"
        // for dead2. An unset key reads as 0.
        return PlayerPrefs.GetInt(DHTutorialTipsManager._Prefix + "DI" + (int)pType);
    }
    static void setTipCount(DHTutorialDeadImproveTips.Type pType,int value)
    {
        PlayerPrefs.SetInt(DHTutorialTipsManager._Prefix + "DI" + (int)pType,value);
    }

    public static void testReset()
    {
        setTipCount(DHTutorialDeadImproveTips.Type.dead2,0);
    }
    public static bool checkIfEnd()
    {
		if (getTipCount(DHTutorialDeadImproveTips.Type.dead2) == 1)
        {
            return true;
        }
        return false;
    }

    void Awake()
    {

    }

	// Use this for initialization
	void Start ()
    {
        mSelf = this;

        uis = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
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
        Messenger.AddListener("DELEGATE_NAME_PLAYER_DEAD", onPlayerDead);
        Messenger.MarkAsPermanent("DELEGATE_NAME_PLAYER_DEAD");
    }
    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_PLAYER_DEAD", onPlayerDead);
    }

    void onPlayerDead()
    {
        // Deaths are counted only while this instance is enabled, and the count is never stored,
        // so a new instance starts again from zero.
        m_dead_count++;
        if (m_dead_count >= 10)
        {
            m_isActive = true;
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

        if (uis == null)
        {
            return;
        }
        //当active 真的时候，才开始检查
        if (!m_isActive)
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
            //查看是否需要新的环节出现
            
			//以下遍历可能的触发条件
			//在城镇场景
			//切换到<强化界面>
			//找到强化按钮
			//如果装备栏收起
			if (CommonTipStep.isFoldBtnEmpty
				&& DHMain.currentSceneType== DHSceneType.eTown
				&& HallWindowMain.m_staBagInWitchWindow !=HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT
                && uis.foldBtn.gameObject.activeInHierarchy
                && uis.foldBtn.isChecked)
			{
				// This branch runs only while no other tip holds the shared isFoldBtnEmpty flag.
				// enter clears that flag, so the other tips wait until this one exits.
				currentTip = new TipsHall();
				currentTip.enter();
			}
			//如果装备栏没收起
			else if (CommonTipStep.isFoldBtnEmpty
				&& DHMain.currentSceneType== DHSceneType.eTown
				&& HallWindowMain.m_staBagInWitchWindow !=HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT
				&& uis.foldBtn.gameObject.activeInHierarchy 
				&& !uis.foldBtn.isChecked)
			{
				//强制点击一次
			    uis.foldBtn.isChecked=true;
			}
        }
	}

    #region tips的具体事情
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
			tipTarget = uis.improveBtn.gameObject;

			DHTutorialBase.CreateArrowObjAt(uis.transform, DHTutorialBase.TutorialArrowType.top,"Task_Tutorial_improve_Tips_hall",out tip);
			ResetTipPos();

			CommonTipStep.isFoldBtnEmpty = false;
		}

        /// <summary>
        /// Copies the target's world x and y but keeps the arrow's own depth, then pins local z at
        /// -10. running calls it every frame so the arrow follows the button.
        /// </summary>
        void ResetTipPos()
        {
            if (tip != null && tipTarget != null)
            {
                tip.transform.position = new Vector3(tipTarget.transform.position.x, tipTarget.transform.position.y, tip.transform.position.z);
                tip.transform.localPosition = new Vector3(tip.transform.localPosition.x, tip.transform.localPosition.y, -10f);
            }
        }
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
			//如果强化界面弹出，终止
            else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT)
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
			// Any exit ends this tutorial for good, including one caused by folding the side
			// panel: it hands back the shared flag, marks the owner finished and saves the key.
			CommonTipStep.isFoldBtnEmpty = true;
			DHTutorialDeadImproveTips.Self.m_isEnd = true;

			DHTutorialDeadImproveTips.setTipCount(DHTutorialDeadImproveTips.Type.dead2, 1);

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

    #endregion
}
