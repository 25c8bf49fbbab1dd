/*
 * Drives an item dropped in battle: it slides to its landing spot, shows its name, then sends at
 * most one pick-up request when the player is close. SetItemInfo stores the item, turns the bag
 * item and model id into a numeric type, and loads the model and a quality effect. Start works out
 * the slide velocity from mOrgPosition and mTargetPos. Update moves the item, allows pick-up once
 * it lands, and checks the player's distance each frame. That check feeds OnTriggerEnter, which
 * applies a type 6324 effect at once or sends the pick-up message, subject to bag space.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DHDropItem : IgnoreTimeScale
{
	[HideInInspector]
	public UnityEngine.Vector3 target = Vector3.zero;
	[HideInInspector]
	public float strength = 20;
	[HideInInspector]
	public float g = 20f;
	[HideInInspector]
	public float Vo = 5;
    [HideInInspector]
    public UnityEngine.Vector3 mOrgPosition = Vector3.zero;

	/// <summary>
	/// mTotalMovingTime is how long the slide lasts; mAnimTime is when the item counts as landed.
	/// Between 0.4 s and 0.833 s the item stays where the last slide frame left it.
	/// </summary>
	private float mAnimTime = 0.833f;
	private float mTotalMovingTime = 0.4f;
	/// <summary>
	/// Landing spot in local space; it must be set before Start runs, because Start computes the
	/// velocity from it.
	/// </summary>
	[HideInInspector]
	public UnityEngine.Vector3 mTargetPos = Vector3.zero;

    public GameObject mShowNameObj;
    public GameObject mBgSpriteObj;
    public GameObject mItemObj;
	public GameObject mShadow;

    private GameObject mItemPartObj;

    private Cmd.BagItem mBagItem;
	[HideInInspector]
	public long m_itemId;
	/// <summary>
	/// Type code from GetItemTypeByModelId: 631, 1111, 6324, 632102, 632101 or 0.
	/// </summary>
	[HideInInspector]
	public int mItemType = 0;
	private int m_modelId;

    private float mMovingTime;
    private float mPlayingTime;
    private float mShiftX;
    private float mShiftZ;
    private float mVelocityX;
    private float mVelocityZ;
    private Transform mTrans;

    private Color mSrcColor = Color.white;
    private Color mDestColor = Color.white;

    private bool mCanPlayJumping;
    private bool mCanPlayFalling;
	/// <summary>
	/// OnTriggerEnter checks this flag. It is set when the slide ends, or during classification for
	/// type 6324.
	/// </summary>
	[HideInInspector]
    public bool mCanPickUp = false;

    private SkinnedMeshRenderer mMat;
    private float mLerpingTime = 0f;

    private bool m_HasEnter = false;

    //是否发送了 拾取物品消息
    [HideInInspector]
    public bool m_hadSentMsg = false;

    private bool mHavePickUp = false;
    private bool mIsForceToPlay = false;
    private Animation mDropingAnim;
    private GameObject mEqLightObj;

    [HideInInspector]
    public string mNameText = string.Empty;

	private int mItemPart = 0;	

    void Start()
    {
        mTrans = transform;
        mOrgPosition = new Vector3(mTrans.localPosition.x, mTrans.localPosition.y, mTrans.localPosition.z);

        // Falls back to SetItemModel(1) when SetItemInfo has not run, so the renderer and
        // animation lookups below have a model object to search.
        if (mItemPartObj == null)
        {
            SetItemModel(1);
        }

        // The source color is the model's current material color; the destination differs only in
        // having zero alpha, which the pick-up fade moves towards.
        mMat = mItemPartObj.GetComponentInChildren<SkinnedMeshRenderer>();
        if (null != mMat)
        {
            mSrcColor.r = mMat.transform.renderer.material.color.r;
            mSrcColor.g = mMat.transform.renderer.material.color.g;
            mSrcColor.b = mMat.transform.renderer.material.color.b;
            mSrcColor.a = mMat.transform.renderer.material.color.a;

            mDestColor.r = mMat.transform.renderer.material.color.r;
            mDestColor.g = mMat.transform.renderer.material.color.g;
            mDestColor.b = mMat.transform.renderer.material.color.b;
            mDestColor.a = 0;
        }

        mDropingAnim = mItemPartObj.GetComponent<Animation>();
        // The x/z offset is spread evenly over 0.4 s, so an x offset of 2 gives 5 units per
        // second; y keeps the origin's value during the slide.
        mShiftX = mTargetPos.x - mOrgPosition.x;
        mShiftZ = mTargetPos.z - mOrgPosition.z;
        mVelocityX = mShiftX / mTotalMovingTime;
        mVelocityZ = mShiftZ / mTotalMovingTime;
        mCanPlayJumping = true;
        mShowNameObj.SetActive(false);
        mBgSpriteObj.SetActive(false);
    }
    /// <summary>
    /// Cancels any DestroySelf timer held by the timer manager for this item.
    /// </summary>
    void OnDestroy() 
    {
		DHMain.m_timerManager.StopTimer(DestroySelf);
    }

    void Update()
    {      
        // Type 6324 items skip the slide, fade and replay timing and stay where they were placed;
        // they can be picked up from classification on.
        if(mItemType != 6324)
        {
            if (mCanPlayJumping)
            {
                mMovingTime += Time.deltaTime;
                // Linear slide: at 0.2 s with a velocity of 5, the item is 1 unit along x from its
                // origin.
                if (mMovingTime < mTotalMovingTime)
                {
                    float x = mVelocityX * mMovingTime;
                    float z = mVelocityZ * mMovingTime;
                    mTrans.localPosition = new Vector3(mOrgPosition.x + x, mOrgPosition.y, mOrgPosition.z + z);
                }
                else if (mMovingTime >= mAnimTime)
                {
                    mShowNameObj.SetActive(true);
                    mBgSpriteObj.SetActive(true);
                    mTrans.localPosition = mTargetPos;
                    mCanPlayJumping = false;
                    mCanPickUp = true;
                    //这里的问题是 假设主角人物原地不动，产生掉落物品后，根本就没有  进入事件触发（那是碰撞体就要主人公走动时才会触发），造成掉落物无法拾取
                    PickUpByPlayer();
                    if (null != mEqLightObj)
                    {
                        mEqLightObj.SetActive(true);
                    }
                }
            }
            else if (mHavePickUp)
            {
                mLerpingTime += Time.deltaTime;
                // Color.Lerp clamps its factor, so after one second of fading the material stays
                // fully transparent.
                Color c = Color.Lerp(mSrcColor, mDestColor, mLerpingTime);
                mMat.transform.renderer.material.color = c;
            }
            else if (mIsForceToPlay)
            {
                // mIsForceToPlay blocks a new forced replay of the drop animation until 0.833 s
                // have passed.
                mPlayingTime += Time.deltaTime;
                if (mPlayingTime >= mAnimTime)
                {
                    mPlayingTime = 0;
                    mIsForceToPlay = false;
                }
            }
        }

        //直接检测碰撞（玩家可捡任何物品）
        if(!HasEnter)
        {
			// Runs for every item type: within 1.1 units of the player, the player's hit box
			// collider is passed to OnTriggerEnter, which still applies its own tag and mCanPickUp
			// checks.
			if(DHMain.playerFunction  != null)
			{
				if ((DHMain.playerFunction.transform.position - this.gameObject.transform.position).magnitude <= 1.1f)
				{
					OnTriggerEnter(DHMain.playerFunction.BeHitBox.collider);
				}
			}
        }
    }

    void TestPlayJumpingAnim()
    {
        mCanPlayJumping = true;
        target = new UnityEngine.Vector3(mTrans.localPosition.x, mTrans.localPosition.y + 2, mTrans.localPosition.z);
    }

    /// <summary>
    /// The quality value picks the effect prefab, and any quality not listed uses the default one;
    /// type 6324 items get none. Update activates the effect when the item lands.
    /// </summary>
    private void CreateEquipmentLight(Cmd.BagItem bagItem, int modelId)
    {
        string goPath = string.Empty;

        if(mItemType == 6324)
        {
            return;
        }

        switch (bagItem.quality)
        {
            case 2:
                {
                    goPath = "Prefabs/Item/Models/diaoluo_lan_effect";
                }
                break;
            case 5:
                {
                    goPath = "Prefabs/Item/Models/diaoluo_lv_effect";
                }
                break;
            case 4:
                {
                    goPath = "Prefabs/Item/Models/diaoluo_jin_effect";
                }
                break;
            case 3:
                {
                    goPath = "Prefabs/Item/Models/diaoluo_zi_effect";
                }
                break;
            default:
                {
                    goPath = "Prefabs/Item/Models/diaoluo_bai_effect";
                }
                break;
        }

        if (!String.IsNullOrEmpty(goPath))
        {
            mEqLightObj = (GameObject)Instantiate(Resources.Load(goPath));
            mEqLightObj.transform.parent = mItemObj.transform;
            mEqLightObj.transform.localScale = Vector3.one;
            mEqLightObj.transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Order matters here. mBagItem must be set before GetItemTypeByModelId reads it, and mItemType
    /// before SetShowName, SetItemModel and CreateEquipmentLight branch on it.
    /// </summary>
    public void SetItemInfo(Cmd.BagItem bagItem, int modelId)
    {
        mBagItem = bagItem;
        m_modelId = modelId;
        mItemType = GetItemTypeByModelId(modelId);
        SetShowName(bagItem, modelId);
        SetItemModel(modelId);
        CreateEquipmentLight(bagItem, modelId);
    }

    /// <summary>
    /// Types 632102 and 632101 show the amount followed by the localized GOLD or CRYSTAL text.
    /// Other items show their name in their quality color. A null or empty name hides the label and
    /// its background and leaves mNameText unchanged.
    /// </summary>
    private void SetShowName(Cmd.BagItem fragmentItem, int modelId)
    {
        UILabel nameLable = mShowNameObj.GetComponent<UILabel>();

        if (null != nameLable)
        {
            if (mItemType == 632102) //金币
            {
                nameLable.text = string.Format("{0} {1}", fragmentItem.amount, Localization.instance.Get("GOLD") );
				nameLable.color = DHUtils.mStaStdLabelColor;
            }
            else if (mItemType == 632101)   //水晶
            {
                nameLable.text = string.Format("{0} {1}", fragmentItem.amount, Localization.instance.Get("CRYSTAL"));
                nameLable.color = DHUtils.mStaStdLabelColor;
            }
            else
            {
                if (null == fragmentItem.name || fragmentItem.name.Length == 0)
                {
                    mShowNameObj.SetActive(false);
                    mBgSpriteObj.SetActive(false);
                    return;
                }
                else
                {
                    nameLable.text = fragmentItem.name;
                    nameLable.color = DHBagUtils.GetQualityColor(1, fragmentItem.quality);
                }
            }

            mNameText = nameLable.text;
        }
    }

    /// <summary>
    /// Bag items with a positive part are classified only by their category checks and stay 0 if
    /// none matches. Otherwise the model id's text is searched for 6324, then 632102, then 632101.
    /// For example, 632102 contains no "6324", so it gets type 632102.
    /// </summary>
    private int GetItemTypeByModelId(int modelId)
    {
        string stringModelId = modelId.ToString();
        int type = 0;
        if (mBagItem != null && mBagItem.part > 0)
        {
            //装备类
            if (DHBagUtils.IsEquipment(mBagItem) || DHBagUtils.IsPetsEgg(mBagItem) || DHBagUtils.IsSynthesisPlan(mBagItem) || DHBagUtils.IsTreasureBox(mBagItem) || DHBagUtils.IsPetRune(mBagItem))
            {
                type = 631;
            }
            else if (DHBagUtils.IsIdentifyScroll(mBagItem) || DHBagUtils.IsPotion(mBagItem) || DHBagUtils.IsGem(mBagItem) || DHBagUtils.IsMissionItem(mBagItem))///道具掉落物类 还有一类是没有 information 的
            {
                type = 1111;
            }
        }
        else if (stringModelId.Contains(6324.ToString()))
        {
            type = 6324;
            mCanPickUp = true;//先默认知识点 可捡   
        }
        else if (stringModelId.Contains(632102.ToString())) 
        {
            type = 632102;
        }
		else if (stringModelId.Contains(632101.ToString())) 
		{
			type = 632101;	
		}
        else
        {
            type = 0;
        }
        return type;
    }

    /// <summary>
    /// Loads the prefab named after the model id and uses a fixed fallback model when that resource
    /// is missing; type 6324 models are placed 0.6 units lower.
    /// </summary>
    private void SetItemModel(int modelId)
	{ 
        //用模型id 生成 模型
        string modelPath = "Prefabs/Item/Models/" + modelId;
        UnityEngine.Object tmpObj = Resources.Load(modelPath);
		if (tmpObj != null) 
		{
			mItemPartObj = (GameObject)Instantiate (tmpObj);
			mItemPartObj.transform.parent = mItemObj.transform;
			mItemPartObj.transform.localScale = Vector3.one;
			if (mItemType == 6324) 
			{
				mItemPartObj.transform.localPosition = new Vector3(0, -0.6f, 0);
			}
			else 
			{
				mItemPartObj.transform.localPosition = Vector3.zero;
			}
		}
		else
		{
            mItemPartObj = (GameObject)Instantiate(Resources.Load("Prefabs/Item/Models/63140301"));
            mItemPartObj.transform.parent = mItemObj.transform;
            mItemPartObj.transform.localScale = Vector3.one;
            mItemPartObj.transform.localPosition = Vector3.zero;
        }

        
    }

    /// <summary>
    /// Builds a bullet object whose only target is the local player, using the model id as its
    /// action id and in Init, with a hit delay of 0; a type 6324 pick-up triggers it.
    /// </summary>
    private void createBuffer(int dropType)
    {
		DHBullet bullet = null;

		GameObject go = new GameObject("bullet");

		if(go != null)
		{
			bullet = go.AddComponent<DHBullet>();

			if(bullet != null)
			{
				bullet.FinalHit = true;
				bullet.ActionId = dropType;
				bullet.Init(DHMain.player, false, dropType, false, false);
				bullet.SendMsg = true;
				bullet.m_targetType = DHScripts.DHTargetType.ePlayer;
				bullet.m_teamId = 2;
				bullet.m_cid = 0;
				bullet.m_hostCid = 0;
				bullet.HitDelay = 0;
                List<DHCharacter> target = new List<DHCharacter>();
                target.Add(DHMain.playerFunction);
                bullet.manualAddTarget(target);
				bullet.ResetBullet();
			}
		}
    }

    /// <summary>
    /// Calls OnTriggerEnter directly with the player's hit box collider when both exist, so pick-up
    /// does not wait for a physics trigger.
    /// </summary>
    public void PickUpByPlayer()
    {
        if (null != DHMain.playerFunction && null != DHMain.playerFunction.BeHitBox)
        {
            OnTriggerEnter(DHMain.playerFunction.BeHitBox.collider);
        }
    }

    /// <summary>
    /// Needs the playerBeHitBox tag on the collider, the player tag on its root, and mCanPickUp.
    /// m_HasEnter is set before any outcome, so a full-bag refusal also stops the retries in Update
    /// until HasEnter is set back to false.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("playerBeHitBox") && mCanPickUp && other.transform.root.CompareTag("player"))
        {
            m_HasEnter = true;
            //碰撞触发 捡起物品  （所有类型）  
            if(mItemType == 6324)
            {
                createBuffer(m_modelId);

				BattleWindowMain.RemoveDropItem(this.gameObject);

                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eBuff, 0);

                PlayPickUpEffect();
            }
            else
            {
                // With a full bag, type 631 is refused, type 1111 goes through only if
                // ConsumableItemCanAdd allows it, and any other type still sends the request.
                bool isBagFull = DHMain.playerFunction.BagIsFull();
                //背包是否满了
                if (isBagFull)
                {
                    if (mItemType == 631)
                    {
                        // The drop animation restarts unless a replay is already running. The
                        // prompt is added only if the prompt manager is not already showing the
                        // same text, so repeated refusals do not stack messages.
                        if (null != mDropingAnim && !mIsForceToPlay)
                        {
                            mDropingAnim.Stop();
                            mDropingAnim.Play();
                            mIsForceToPlay = true;
                        }
                        string message = Localization.instance.Get("BAG_IS_FULL_WHEN_PICKING_UP");

                        if (false == DHMain.m_promptManager.IsContainSameText(message))
                        {
                            DHNewPrompt.AddPrompt(message);
                        }
                    }
                    else if (mItemType == 1111)
                    {
                        //只有同类型道具  可以叠加 
                        bool canPick = DHMain.playerFunction.ConsumableItemCanAdd(mBagItem);
                        if (canPick)
                        {
                            SendMsg();
                        }
                        else
                        {
                            if (null != mDropingAnim && !mIsForceToPlay)
                            {
                                mDropingAnim.Stop();
                                mDropingAnim.Play();
                                mIsForceToPlay = true;
                            }
                            string message = Localization.instance.Get("BAG_IS_FULL_WHEN_PICKING_UP");

                            if (false == DHMain.m_promptManager.IsContainSameText(message))
                            {
                                DHNewPrompt.AddPrompt(message);
                            }
                        }
                    }
					
					else
					{
						SendMsg();
					}
                }
                else//没有满 则直接向 服务器发送拾取物品消息
                {
                    SendMsg();
                }
            }
        }
    }
	
	/// <summary>
	/// m_hadSentMsg limits this to one send per item, and once set it also blocks the HasEnter
	/// setter.
	/// </summary>
	private void SendMsg()
	{
		if (!m_hadSentMsg)
        {
            m_hadSentMsg = true;
            Cmd.BattleItemPickUp send = new Cmd.BattleItemPickUp();
            send.id = m_itemId;//拾取掉落物 id

            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.e_cs_battle_item_pick_up, send);
        }
	}
    //check when timer trigged
    private void DestroySelf()
    {
		if(this.gameObject != null)
		{
			Destroy(this.gameObject);
		}
    }

    //播放拾取物品效果  飞向 角色，并消失
    public void PlayPickUpEffect()
    {      
        m_HasEnter = true;
        mHavePickUp = true;
        mShowNameObj.SetActive(false);
        mBgSpriteObj.SetActive(false);
        mShadow.SetActive(false);
        DHUtils.SetGameObjectActive(mEqLightObj, false);
        GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Effect/PickUp/PickUpEffect"));
        if (go != null)
        {
            DHPickUpEffect scp = go.GetComponent<DHPickUpEffect>();
            if (scp != null)
            {
                go.transform.parent = this.transform.parent;
                go.transform.position = this.transform.position;
                go.transform.localScale = Vector3.one;
                scp.FlyToTarget(DHMain.playerFunction, mItemPartObj, mItemType != 6324);
                go.SetActive(true);
            }
        }

        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.ePickUp2, 0);//特效播放  再播放音效

        DestroySelf();
    }

    /// <summary>
    /// Writes are ignored once the pick-up message has been sent, so the distance check cannot be
    /// turned back on after that.
    /// </summary>
    public bool HasEnter
    {
        set
        {
            //如果没有发送pick事件，才可设置
            if (!m_hadSentMsg)
            {
                m_HasEnter = value;
            }
        }
        get
        {
            return m_HasEnter;
        }
    }
}
