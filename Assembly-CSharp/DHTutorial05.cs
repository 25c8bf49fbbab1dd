/*
 * Walks the player through identifying an unidentified item as a chain of nested step classes.
 * Each step's static create finds a live UI component with FindObjectOfType and fetches an arrow
 * from one entry of currentShowTutorial.m_TipsType and m_TipsKey. It binds the target and arrow
 * with Set, calls enter and returns the step, or returns null when the component is absent. A
 * step's next, or step3's double-click, stores the following step into instance.curStep, so
 * instance has to be set before any step advances. Start, however, reports the current task step
 * done and destroys this object right after it sets instance.
 */
using Cmd;
using System.Collections.Generic;
using UnityEngine;

/*
 *   机器人指引玩家对未鉴定装备进行鉴定
 * */
public class DHTutorial05 : DHTutorialBase
{
    /// <summary>
    /// Static handle the nested steps use to reach curStep; assigned in Start.
    /// </summary>
    public static DHTutorial05 instance;  
    
    public DHTutorial05()
    {
        
    }
    
    void Start()
    {
		base.Start();

        instance = this;//初始化实例对象为当前引导对象
		
		DHTaskManager.delegateCurrentStepDone();//这句放前面
		// Start ends the tutorial at once: after reporting the step done it removes its own
		// GameObject.
		Object.Destroy(gameObject);
    }
    
	void Update ()
	{
      
	}

	public override void begin()
	{
        base.begin();
	}

	/// <summary>
	/// Shows the tutorial root and starts at step1, then unsubscribes itself from
	/// "DelegateDialogFinished" so a later message does not restart the chain.
	/// </summary>
	void delegateDialogPanel()
	{
		//显示对话信息框
		root.gameObject.SetActive(true);
		curStep = step1.create();
		Messenger.RemoveListener("DelegateDialogFinished",delegateDialogPanel);
	}

    /// <summary>
    /// Highlights the hall's fold button with arrow entry 0; next moves to step2.
    /// </summary>
    class step1 : TutorialStepOneCollider
    {

        private step1()
        {
            
        }
        public static step1 create()
        {
            step1 step = new step1();
            DHBattleHallUI Finder = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (Finder != null)
            {
                GameObject arrow;
                // Arrow entries follow the step number minus one for steps 1 to 4, while step5 and
                // step6 use entries 4 and 5, so both tip arrays need at least six entries.
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[0], currentShowTutorial.m_TipsKey[0], out arrow);

                step.Set(Finder.foldBtn.gameObject, arrow, true);
            }
            else
            {
                // The caller stores this null into curStep, which stops the chain.
                return null;
            }
            step.enter();
			return step;
        }  

        public override void next()
        {
            instance.curStep = step2.create();
        }    
    }    
    /// <summary>
    /// Points at the hall's bag button with arrow entry 1.
    /// </summary>
    class step2 : TutorialStepOneCollider
    {      
        private step2()
        {
            
        }
        public static step2 create()
        {
            step2 step = new step2();
            DHBattleHallUI Finder = FindObjectOfType(typeof(DHBattleHallUI)) as DHBattleHallUI;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[1], currentShowTutorial.m_TipsKey[1], out arrow);

                step.Set(Finder.bagBtn.gameObject, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
			return step;
        }        
        
        public override void next()
        {
            instance.curStep = step3.create();
        }        
    }

    /// <summary>
    /// Points at the first unidentified item in the bag panel with arrow entry 2 and has two exits:
    /// next goes to step4, and a double-click on the item goes to step5.
    /// </summary>
    class step3 : TutorialStepOneCollider
    {
        
        private step3()
        {
            
        }
        public static step3 create()
        {
            step3 step = new step3();
            DHUIBagPanel Finder = FindObjectOfType(typeof(DHUIBagPanel)) as DHUIBagPanel;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[2], currentShowTutorial.m_TipsKey[2], out arrow);

                step.Set(Finder.GetFirstUnidentifyItem(), arrow, true);
                // Subscribed after Set so step.btn is the item just bound; reset removes the same
                // handler.
                UIEventListener.Get(step.btn).onDoubleClick += step.OnDoubleClick;
            }
            else
            {
                return null;
            }
            step.enter();
			return step;
        }        

        public override void next()
        {
            instance.curStep = step4.create();
        }

        public void OnDoubleClick(GameObject go)
        {
            // reset first detaches this handler, so a second double-click cannot fire it again,
            // and the content panel is hidden before the switch.
            reset();
            panelOfContent.SetActive(false);
            var step5Created = step5.create();
            // When step5.create returns null it has already called next and stored step6 in
            // curStep, so curStep is only overwritten on success.
            if (step5Created != null)
            {
                instance.curStep = step5Created;
            }
        }

        public override void reset()
        {
            base.reset();
            UIEventListener.Get(btn).onDoubleClick -= OnDoubleClick;
        }
    }

    /// <summary>
    /// Points at the identify button in the item tips panel with arrow entry 3; next goes straight
    /// to step6, skipping step5.
    /// </summary>
    class step4 : TutorialStepOneCollider
    {      
        
        private step4()
        {
            
        }
        public static step4 create()
        {
            step4 step = new step4();
            DHTipsControl Finder = FindObjectOfType(typeof(DHTipsControl)) as DHTipsControl;
            DHItemAttrShow tips = Finder.m_ItemAttrViewPanel.GetComponent<DHItemAttrShow>();
            if (tips != null)
            {

                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[3], currentShowTutorial.m_TipsKey[3], out arrow);

                step.Set(tips.m_identifyBtnObj, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
			return step;
        }        

        public override void next()
        {
            instance.curStep = step6.create();
        }
    }  

    class step5 : TutorialStepOneCollider
    {
        
        private step5()
        {
            
        }
        public static step5 create()
        {
            step5 step = new step5();
            DHItemIdentifyQueryTip Finder = FindObjectOfType(typeof(DHItemIdentifyQueryTip)) as DHItemIdentifyQueryTip;
            if (Finder != null)
            {

                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[4], currentShowTutorial.m_TipsKey[4], out arrow);

                step.Set(Finder.mIdentifyBtnObj, arrow, true);
            }
            else
            {
                // With no identify confirmation tip on screen, next runs on the unentered step and
                // sets instance.curStep to step6, and the null return keeps the double-click
                // handler from overwriting it.
                step.next();
                return null;
            }   
            step.enter();
			return step;
        }        
        
        public override void next()
        {
            instance.curStep = step6.create();
        }
    }

    class step6 : TutorialStepOneCollider
    {
      
        private step6()
        {
            
        }
        public static step6 create()
        {
            step6 step = new step6();
            DHOtherPanelBackBtn Finder = FindObjectOfType(typeof(DHOtherPanelBackBtn)) as DHOtherPanelBackBtn;
            if (Finder != null)
            {
                GameObject arrow;
                currentShowTutorial.GetArrowObjBy(currentShowTutorial.m_TipsType[5], currentShowTutorial.m_TipsKey[5], out arrow);

                step.Set(Finder.gameObject, arrow, true);
            }
            else
            {
                return null;
            }
            step.enter();
			return step;
        }        
        
        /// <summary>
        /// Final step: queues a one-line dialog from the default NPC, then ends the tutorial.
        /// </summary>
        public override void next()
        {
            //引导结束
            List<Talk> talkLst = new List<Talk>();

            Talk talk = new Talk();
            // int.Parse throws a FormatException if the localized head photo text is not an
            // integer.
            talk.headPhoto = (int.Parse(Localization.instance.Get("Task_System_Default_Npc_Headphoto")));
            talk.name = Localization.instance.Get("Task_System_Default_Npc_Name");
            talk.msg = Localization.instance.Get("Task_Tutorial_identify_Dialog_02");
            talkLst.Add(talk);

            DHDialogPanel.openTaskDialog(talkLst, true);

			end();
        }

    }
}
