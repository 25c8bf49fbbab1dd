/*
 * A result dialog that spawns one star effect per entry in mStarStatusList, centred in a row. It
 * staggers the reveal of status-2 stars and destroys itself after a computed total time or on a
 * background click. mStarStatusList must be filled before the object is enabled, because OnEnable
 * reads it once to build the stars and the close time.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHBattleRatingResultDialog : MonoBehaviour {

    private const float mStartY = 50f;
    private const float mSpaceX = 80f;

    private const float CST_EFFECTS_START_TIME = 0.5f;
    private const float CST_EFFECTS_END_TIME = 2f;
    private const float CST_EFFECT_INTERVAL = 1f;

    public Transform    mContentPanel;
    public UILabel       mRatingDetailLabel;
    public GameObject   mStarEffectTemplate;
    public UILabel       mCloseLabel;
    [HideInInspector] public List<int> mStarStatusList;

    private float       mTimer;
    private int         mCount;
    private bool        mWillDestroy;
    private float       mDelay;
    private float       mCountDown = CST_EFFECTS_END_TIME;

    public static DHBattleRatingResultDialog mSelf = null;

	private void Awake () {
        mRatingDetailLabel.text = string.Empty;
        mWillDestroy = false;
	}

    private void OnEnable()
    {
        // With a null or empty list, mDelay stays 0 and mSelf is never set. Update then closes the
        // dialog on its first frame.
        if (mStarStatusList == null || mStarStatusList.Count <= 0)
        {
            return;
        }

        mSelf = this;
        mCount = mStarStatusList.Count;
        mDelay = CST_EFFECTS_START_TIME;
        for (int i = 0; i < mCount; i++)
        {
            CreateStarEffect(i);
        }
        // Example: statuses [1,2,2] give the status-2 stars delays of 0.5 and 1.5, and mDelay
        // reaches 2.5. Adding mCountDown and CST_EFFECTS_END_TIME (2 each) closes the dialog after
        // 6.5 seconds.
        mDelay += mCountDown + CST_EFFECTS_END_TIME;
    }

    private void CreateStarEffect(int index)
    {
        GameObject go = (GameObject)Instantiate(mStarEffectTemplate);
        if (go != null)
        {
            // Centres the row. For 3 stars startX is -80, giving x = -80, 0 and 80.
            float startX = (mCount - 1) * mSpaceX / -2f;
            go.transform.parent = mContentPanel;
            go.transform.localPosition = new Vector3(startX + index * mSpaceX, mStartY, 0f);
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = Vector3.zero;
            DHBattleRatingStarEffect effect = go.GetComponent<DHBattleRatingStarEffect>();
            if (effect != null)
            {
                effect.mContentLabel = mRatingDetailLabel;
                // Only status-2 stars receive a delay. Other stars get the default 0, which their
                // Update treats as no reveal.
                if (mStarStatusList[index] == 2)
                {
                    effect.ShowStarEffect(mStarStatusList[index], index, mDelay);
                    mDelay += 1f;
                }
                else
                {
                    effect.ShowStarEffect(mStarStatusList[index], index);
                }
                go.SetActive(true);
            }
        }
    }
	
	private void Update () {
	    mTimer += Time.deltaTime;
        if (mTimer > mDelay && !mWillDestroy)
        {
            mWillDestroy = true;
            CloseResultPanel();    
        }
	}

    public void CloseResultPanel()
    {
        Destroy(gameObject);
    }

    private void BgColliderOnClick()
    {
        if (!mWillDestroy)
        {
            CloseResultPanel();  
        }
    }

    private void OnDestroy()
    {
        mSelf = null;
    }
}
