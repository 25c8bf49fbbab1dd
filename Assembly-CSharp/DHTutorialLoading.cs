/*
 * Turns the tweens on the upper and lower black bars on or off. Awake caches each bar's
 * TweenPosition, so blackUp and blackDown must be assigned and the setters called only after
 * Awake.
 */
using UnityEngine;

public class DHTutorialLoading : MonoBehaviour
{
    public GameObject blackUp;                              //黑边上位置
    public GameObject blackDown;                            //黑边下位置
    private TweenPosition upTween;
    private TweenPosition downTween;

    void Awake()
    {
        upTween = blackUp.GetComponent<TweenPosition>();
        downTween = blackDown.GetComponent<TweenPosition>();
    }

    public void SetBlackSepreateEnable()
    {
        upTween.enabled = true;
        downTween.enabled = true;
    }

    public void SetBlackSepreateFalse()
    {
        upTween.enabled = false;
        downTween.enabled = false;
    }
}
