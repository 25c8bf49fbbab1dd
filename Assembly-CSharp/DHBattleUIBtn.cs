/*
 * Routes a battle UI button's click to the main battle panel according to its button type. Chat
 * buttons act by scene: in town one click opens chat, while in battle a single click only shows an
 * arrow tip that fades out over three seconds. In battle, chat opens on a double click, which
 * works only after SetOnDoubleClickCB has registered the handler and also removes the tip.
 */
using UnityEngine;

/* DHBattleUIBtn.cs
 * 添加按钮的点击事件
 */

public class DHBattleUIBtn : MonoBehaviour
{
    [HideInInspector]
    public DHScripts.FuncBtnType m_btnType = DHScripts.FuncBtnType.eNone;
    [HideInInspector]
    public bool mSpeBool = false;

    GameObject chatTip = null;


    void Start()
    {
    }

    void Update()
    {

    }

    void OnClick()
    {
        if (m_btnType == DHScripts.FuncBtnType.eNone)
            return;

        if (DHBattleMainPanel.instance != null)
        {
            if(m_btnType != DHScripts.FuncBtnType.eChat)
            {
                DHBattleMainPanel.instance.ClickBtn(m_btnType);
            }
            else if(DHMain.currentSceneType == DHSceneType.eTown)
            {
                DHBattleMainPanel.instance.ClickBtn(m_btnType);
            }
            else if(DHMain.currentSceneType == DHSceneType.eBattle && chatTip == null)
            {                
                // Showing the tip only while chatTip is null keeps repeated single clicks from
                // stacking arrows.
                DHTutorialBase.CreateArrowObjAt(transform, DHTutorialBase.TutorialArrowType.right, "Chat_Battle_Double_Tip", out chatTip);

                if(chatTip != null)
                {
                    UITweener tween = TweenAlpha.Begin(chatTip.gameObject, 3, 0);
                    tween.onFinished += tipTweenOver;
                }
            }
        }
    }

    void onDoubleClick(GameObject go)
    {
        if(m_btnType == DHScripts.FuncBtnType.eChat && DHMain.currentSceneType == DHSceneType.eBattle)
        {
            tipTweenOver(null);
            DHBattleMainPanel.instance.ClickBtn(m_btnType); 
        }
    }

    /// <summary>
    /// Serves as both the fade-out callback and the double-click cleanup; clearing chatTip lets a
    /// later click show a new tip.
    /// </summary>
    void tipTweenOver(UITweener tween)
    {
        if (chatTip != null)
        {
            Destroy(chatTip.gameObject);
        }

        chatTip = null;
    }

    public void SetOnDoubleClickCB()
    {
        UIEventListener.Get(gameObject).onDoubleClick += onDoubleClick;
    }

}
