/*
 * Plays a one-shot reveal. StartEffect fills in the title and item sprite, starts a position tween
 * toward the given point after a one-second delay, and fades the background panel to zero over 1.8
 * seconds after 2.5 seconds. When the position tween finishes, OnFinished runs the onFinished
 * callback and destroys the whole GameObject.
 */
using UnityEngine;

public class DHTutorialNewFoldBtnEffect : MonoBehaviour
{
    public UILabel labelOfTitle;
    public UIPanel panelOfBg;
    public UIPanel panelOfItem;

    public UISprite itemSprite;

    public TweenPosition tweenPos;

    public Callback onFinished;

    void Start()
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

    public void StartEffect(string pTitle, string pItemSpriteName, Vector3 pMoveToPos)
    {
        labelOfTitle.text = pTitle;

        itemSprite.spriteName = pItemSpriteName;

        // Only x and y come from the target, while z is the tween object's current world z.
        tweenPos.to = new Vector3(pMoveToPos.x, pMoveToPos.y, tweenPos.transform.position.z);
        tweenPos.onFinished += OnFinished;
        tweenPos.enabled = true;

        TweenAlpha alpha = TweenAlpha.Begin(panelOfBg.gameObject, 1.8f, 0);
        alpha.delay = 2.5f;
        tweenPos.delay = 1;
    }
}
