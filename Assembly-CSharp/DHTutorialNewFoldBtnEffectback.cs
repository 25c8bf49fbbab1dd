/*
 * Shows a dialog and then plays a reveal. ShowDialog stores the button text, title, sprite name
 * and target and displays them, and FunctionOpen later passes them to StartEffect. StartEffect
 * hides the background panel, shows the effect sprite and tweens from the item panel's current
 * local position toward the target's x and y after one second. It also fades the mask after 2.5
 * seconds, and OnFinished then calls onFinished and destroys the GameObject.
 */
using UnityEngine;

public class DHTutorialNewFoldBtnEffectback : MonoBehaviour
{
    public UILabel labelOfTitle;
    public UIPanel panelOfBg;
    public UIPanel panelOfItem;
    public UIPanel m_bgMask;


    public UISprite itemSprite;

    public TweenPosition tweenPos;
    public UIImageButton m_openButton;
    public UISprite m_effectSprite;
    public Callback onFinished;

    string m_des;
    string m_spriteName;
    string m_buttonName;
    Vector3 m_destPos;
    void Awake()
    {
    }

    private void OnFinished(UITweener tween)
    {
        if (onFinished != null)
        {
            onFinished();
        }
        gameObject.SetActive(false);
        Destroy(gameObject);
    }

    public void ShowDialog(string buttonName,string text, string spriteName, Vector3 destPos)
    {
        m_buttonName = buttonName;
        m_des = text;
        m_spriteName = spriteName;
        m_destPos = destPos;
        m_openButton.text = buttonName;
        itemSprite.spriteName = m_spriteName;
        labelOfTitle.text = m_des;
    }
    /// <summary>
    /// Uses the values saved by ShowDialog, so ShowDialog must run first.
    /// </summary>
    private void FunctionOpen()
    {
        StartEffect(m_buttonName,m_des, m_spriteName, m_destPos);
    }
    private void StartEffect(string buttonName, string pTitle, string pItemSpriteName, Vector3 pMoveToPos)
    {
        panelOfBg.gameObject.SetActive(false);
        m_effectSprite.gameObject.SetActive(true);
        tweenPos.from = panelOfItem.transform.localPosition;
        tweenPos.to = new Vector3(pMoveToPos.x, pMoveToPos.y, tweenPos.transform.position.z);
        tweenPos.onFinished += OnFinished;
        tweenPos.enabled = true;

        TweenAlpha alpha = TweenAlpha.Begin(m_bgMask.gameObject, 1.8f, 0);
        alpha.delay = 2.5f;
        tweenPos.delay = 1;
    }
}
