/*
 * Shared base for tutorial screens. It holds the root where tip panels are created, the per-step
 * tip types and text keys, the current step, and the static currentShowTutorial that steps use to
 * reach the active tutorial. The break flow shows a confirm panel and may store a per-character
 * PlayerPrefs flag. It then resets the current step, reports the task step done and destroys the
 * tutorial. TutorialStepOneCollider waits for one button click; it moves that button's collider
 * depth while active and restores it on click, exit or reset.
 */
using UnityEngine;

public class DHTutorialBase : MonoBehaviour
{
    #region FIELD

    public static DHTutorialBase currentShowTutorial;

    #region 遮罩
   public DHDynamicMask _maskCtrl;
	/// <summary>
	/// Looks up and caches the DHDynamicMask on first use. If no child has one, the lookup repeats
	/// on every access.
	/// </summary>
	public DHDynamicMask maskCtrl
	{
		get
		{
			if (_maskCtrl == null)
			{
				_maskCtrl = transform.GetComponentInChildren<DHDynamicMask>();
			}
			return  _maskCtrl;
		}
	}
    protected UITexture _maskTexture;
    /// <summary>
    /// The argument is written to enabled unchanged, so false hides the mask texture. The UITexture
    /// is fetched from the mask once and then cached.
    /// </summary>
    public void DisableMaskTexture(bool isActive)
    {
        if (maskCtrl == null)
            return;

        if (_maskTexture == null && maskCtrl != null)
        {
            _maskTexture = maskCtrl.transform.GetComponent<UITexture>();
        }
        if (_maskTexture != null)
            _maskTexture.enabled = isActive;
    }
    #endregion
	
	#region 基础变量
    public Transform root;
	#endregion

    #region 中断
	#region 节点面板
    [HideInInspector]
    public Transform panelOfBreakConfim;
    [HideInInspector]
    public GameObject buttonOfBreak;
	#endregion
	#endregion

    public enum TutorialArrowType
    { 
        bottom = 0,
        top = 1,
        left = 2,
        right = 3,
        bottomRight = 4,
        topRight = 5
    }

    /// <summary>
    /// These are parallel arrays indexed by step number: entry k holds step k's arrow type and
    /// localization key.
    /// </summary>
    public TutorialArrowType[] m_TipsType;
    public string[] m_TipsKey;

    public GameObject[] m_TipsSpeObj;
	#endregion

    public ITutorialStep curStep;


    /// <summary>
    /// Appending the player cid keeps the break preference separate per character; for example, cid
    /// 42 gives DHTutorialBaseBreakDefault42.
    /// </summary>
    private string _BREAK_STATE_KEY
    { get { return "DHTutorialBaseBreakDefault" + DHMain.playerFunction.cid; } }

    private bool isBreakChecked = false;
    private bool isInstanceBreakPanel = false;
    /// <summary>
    /// Replaces any earlier currentShowTutorial. buttonOfBreak gets an empty object when none is
    /// assigned, so that OnBreak and OnBreakCancle can toggle it.
    /// </summary>
    public virtual void Start()
    {
        if (_maskCtrl == null)
        {
            _maskCtrl = transform.GetComponentInChildren<DHDynamicMask>();
        }

        currentShowTutorial = this;

        if (buttonOfBreak == null)
        {
            buttonOfBreak = new GameObject("temp");
        }
    }
    public virtual void begin()
    {
        //是否自动中断的默认状态
        if ( PlayerPrefs.GetInt(_BREAK_STATE_KEY) == 1)
        {
        }
    }
	#region 接口方法

    /// <summary>
    /// Acts on currentShowTutorial rather than on this instance, and does nothing when it or its
    /// root is null. Destroy takes effect at the end of the frame.
    /// </summary>
    public void end()
    {
        if (currentShowTutorial != null && currentShowTutorial.root != null)
        {
            currentShowTutorial.root.gameObject.SetActive(false);
            Destroy(currentShowTutorial.gameObject);
        }
    }

    /// <summary>
    /// bottomRight, topRight and any value not listed all load the left-pointing prefab.
    /// </summary>
    public static string GetArrowResourceBy(TutorialArrowType pType)
    {
        switch (pType)
        { 
            case TutorialArrowType.bottom:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom";
            case TutorialArrowType.top:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Top";
            case TutorialArrowType.left:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left";
            case TutorialArrowType.right:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Right";
            case TutorialArrowType.bottomRight:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left";
            case TutorialArrowType.topRight:
                return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left";
        }
        return "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left";
    }
    /// <summary>
    /// The prefab must contain a UILabel, because its text is set without a check. The arrow ends
    /// up under root at local z -100.
    /// </summary>
    public void GetArrowObjBy(TutorialArrowType pType, string pLabelKey, out GameObject go)
    {
        go = Instantiate(Resources.Load(GetArrowResourceBy(pType))) as GameObject;
        go.transform.parent = root;
        go.transform.localPosition = new Vector3(0, 0, -100);
        go.transform.localScale = Vector3.one;
        //创建完Panel 之后查找对应标签 并替换语言
        UILabel atexttip = go.GetComponentInChildren<UILabel>();
        atexttip.text = Localization.instance.Get(pLabelKey);
    }

    /// <summary>
    /// Works like GetArrowObjBy, but takes any parent, needs no instance and tolerates a prefab
    /// without a label.
    /// </summary>
    public static void CreateArrowObjAt(Transform parent, TutorialArrowType pType, string pLabelKey, out GameObject go)
    {
        go = Instantiate(Resources.Load(GetArrowResourceBy(pType))) as GameObject;
        UILabel atexttip = go.GetComponentInChildren<UILabel>();
        if (atexttip != null)
        {
            atexttip.text = Localization.instance.Get(pLabelKey);
        }
        
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(0, 0, -100);
        go.transform.localScale = Vector3.one;
    }
    #endregion

    #region 中断回调

    /// <summary>
    /// Stores the checkbox state that OnBreakConfim reads when deciding whether to save the
    /// preference.
    /// </summary>
    void OnBreakAllCheck(bool isChecked)
    {
     	isBreakChecked = isChecked;
    }
    void OnBreak(GameObject pGO)
    { 
        //单例构建勾选窗口
	    if (!isInstanceBreakPanel)
	    {
            isInstanceBreakPanel = true;
            // The panel is built only once and later calls just show it again. Its button messages
            // and checkbox are pointed at this object so that the break handlers run here.
            GameObject obj = Instantiate(Resources.Load("Prefabs/ui/tutorials/Panel_BreakConfim")) as GameObject;
            obj.transform.parent = transform;
            obj.transform.localPosition = new Vector3(0, 0 , -200);
            obj.transform.localScale = Vector3.one;

            UIButtonMessage[] btnMsgs = obj.GetComponentsInChildren<UIButtonMessage>();
            for( int i=0 ; i<btnMsgs.Length;i++)
            {
                btnMsgs[i].target = gameObject;
            }

            UICheckbox checkBtn = obj.GetComponentInChildren<UICheckbox>();
            checkBtn.eventReceiver = gameObject;
            
            panelOfBreakConfim = obj.transform;
	    }

        panelOfBreakConfim.gameObject.SetActive(true);
        buttonOfBreak.SetActive(false);
    }
    void OnBreakConfim()
    { 	
        // Only a checked box writes 1. An unchecked box leaves any earlier stored value unchanged.
        if (isBreakChecked)
        {
            PlayerPrefs.SetInt(_BREAK_STATE_KEY, 1);
        }
        if (curStep != null)
        {
            // reset unhooks the step's click handler and restores its collider depth before this
            // object is destroyed.
            curStep.reset();
        }

        tellServerBreakThisTutorial();

        Destroy(this.gameObject);
    }
    void OnBreakCancle()
    { 	
        panelOfBreakConfim.gameObject.SetActive(false);
        if (buttonOfBreak != null)
        {
            buttonOfBreak.SetActive(true);
        }
    }


    protected void tellServerBreakThisTutorial()
    {
        DHTaskManager.delegateCurrentStepDone();
    }
	#endregion

    #region TutorialStepOneCollider
    /// <summary>
    /// A step bound to one clickable object and one tip panel. Call Set, then enter; a click then
    /// runs OnClick and exit, which schedules next.
    /// </summary>
    protected class TutorialStepOneCollider : ITutorialStep
    {
        protected GameObject btn;
        protected GameObject panelOfContent;
        /// <summary>
        /// A null pCollider leaves every field unset, so no handler is attached. btn must carry a
        /// BoxCollider, because its center is read right away.
        /// </summary>
        public void Set(GameObject pCollider, GameObject pContent,bool isNeedSetClickMsg = true)
        {
            if (pCollider != null)
            {
                btn = pCollider.gameObject;
                boxColliderOfBtn = btn.collider as BoxCollider;
                z_ButtonCollider = boxColliderOfBtn.center.z;

                if (isNeedSetClickMsg)
                {
                    UIEventListener.Get(btn).onClick += OnClick;
                }

				panelOfContent = pContent;
					
				ResetContent();
            }
        }
        public void ResetContent()
        {
            if (panelOfContent != null && btn != null)
            {
                panelOfContent.transform.position = new Vector3(btn.transform.position.x, btn.transform.position.y, panelOfContent.transform.position.z);
            }
			
		}

        /// <summary>
        /// Set by next, reset and end; once set, ResetColliderZ no longer moves the collider.
        /// Subclass overrides of next that skip the base call do not set it.
        /// </summary>
        bool m_isExit = false;
        protected BoxCollider boxColliderOfBtn;
        /// <summary>
        /// Holds the collider center z as it was in Set, and is restored on click, exit and reset.
        /// </summary>
        protected float z_ButtonCollider;

        

        public virtual void enter()
        {
            if (panelOfContent != null)
            {
                panelOfContent.SetActive(true);
            }
            ResetColliderZ();
        }

        public virtual void running()
        { 
        
        }

        public virtual void exit()
        {
            ResetColliderZDefault();
            if (panelOfContent != null)
            {
                panelOfContent.SetActive(false);
            }
            // next runs 0.5 s later on DHMain's timer rather than right away.
            DHMain.m_timerManager.StartTimer(next, 0.5f);
        }

        public virtual void OnClick(GameObject go)
        {
            if (DHTutorialBase.currentShowTutorial != null)
            {
                DHTutorialBase.currentShowTutorial.DisableMaskTexture(false);
            }
            if (btn != null)
            {
               
                // The handler is removed first, so a second click on the same button cannot run
                // exit again.
                UIEventListener.Get(btn).onClick -= OnClick;
            }
            if (boxColliderOfBtn != null)
            {
                boxColliderOfBtn.center = new Vector3(boxColliderOfBtn.center.x, boxColliderOfBtn.center.y, z_ButtonCollider);
            }
            exit();
        }

        public virtual void ResetColliderZDefault()
        {
            if (boxColliderOfBtn != null)
            {
                boxColliderOfBtn.center = new Vector3(boxColliderOfBtn.center.x, boxColliderOfBtn.center.y, z_ButtonCollider);
            }
        }

        public virtual void ResetColliderZ()
        {
            if (boxColliderOfBtn != null && DHTutorialBase.currentShowTutorial != null && !m_isExit)
            {
                // For example, a tutorial at local z 0 gives a collider center z of -100.
                boxColliderOfBtn.center = new Vector3(boxColliderOfBtn.center.x, boxColliderOfBtn.center.y, DHTutorialBase.currentShowTutorial.transform.localPosition.z - 100);
            }
        }

        public virtual void next()
        {
            m_isExit = true;
        }
        
        public virtual void reset()
        {
            m_isExit = true;

            if (btn != null)
            {
                UIEventListener.Get(btn).onClick -= OnClick;
            }
            if (boxColliderOfBtn != null)
            {
                boxColliderOfBtn.center = new Vector3(boxColliderOfBtn.center.x, boxColliderOfBtn.center.y, z_ButtonCollider);
            }
        }

        public void end()
        {
            m_isExit = true;
            if (DHTutorialBase.currentShowTutorial != null && DHTutorialBase.currentShowTutorial.root != null)
            {
                DHTutorialBase.currentShowTutorial.root.gameObject.SetActive(false);
                // Unlike DHTutorialBase.end, the object is destroyed within this call.
                DestroyImmediate(DHTutorialBase.currentShowTutorial.gameObject);
            }
        }

    }
	#endregion
}
