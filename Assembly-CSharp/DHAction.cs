/*
 * Builds one character skill action from a shared XML table keyed by action id, and then runs it
 * frame by frame. Construction reads timing, animation, bullet, effect, sound and shake settings
 * from the matching element. It then creates the bullet and effect objects in advance and works
 * out an attack rectangle and a buffer id list from the bullets. RunAction starts the cooldown
 * timer, resets the effects and marks every bullet as not started. Updates is then fed elapsed
 * time: it fires each bullet once its start time passes and triggers the screen shake once.
 * DestroyAction stops the run and can tear down effects, bullets and sound; LoadActionConfig must
 * have loaded the table first, or Create returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;
using System.IO;

using DHScripts;


/// <summary>
/// Instances come only from the static Create methods. One instance is reused across runs:
/// RunAction/Updates/DestroyAction cycle over the same bullet and effect objects.
/// </summary>
public class DHAction
{
    private int                                m_SlotIndex;
    private GameObject                         m_source;
    private DHCharacter                        m_char;
    private DHBattleSkillButtons               m_button;

    /// <summary>
    /// Both lists are handed to bullets in StartBullet only when m_actionWithHit is true.
    /// TargetList is also pushed directly for eHost targeting.
    /// </summary>
    private List<DHCharacter>               targetList = null;
    private List<T_DHDamage>                damageList = null;
    /// <summary>
    /// Comes from the constructor's third argument, which Create calls fromServer. It is passed to
    /// each bullet's Init and gates the handing over of the target and damage lists.
    /// </summary>
    private bool                               m_actionWithHit = false;
    private bool                               m_sendMsg = false;
    private DH_CHAR_CAMP                       m_camp;
    private DHActionType                       m_actionType;
    private bool                               m_predict;
    private int                                m_id;
    private string                             m_name;
    private float                              m_shift = 0.0f;
    private bool                               m_manualMove;
    private float                              m_speed;
    /// <summary>
    /// Set back to true by AttackReset when the cooldown timer fires or the cooldown is changed.
    /// Nothing in this class sets it to false; callers do that through the AttackReady setter.
    /// </summary>
    private bool                               m_attackReady = true;
    private string                             m_aniName;
    private bool                               m_aniLoop;
    private float                              m_aniDuration;
    private bool                               m_aniIsTrail;
    private float m_nextSkillRecordPoint;

    private string                             m_shiftCurveName = string.Empty;
    private bool                               m_collide = true;
    /// <summary>
    /// These defaults only survive when no XML element matches the id, because InitWithXmlElement
    /// overwrites every one of them.
    /// </summary>
    private float                              m_aniConnectionOptimal = 0.5f;
    private float                              m_nextActionRecordPoint = 0.4f;
    private float                              m_prepareTime = 0;
    private float                              m_endTime;
    /// <summary>
    /// Kept at or above 0.3 both when read from XML and through the CoolDown setter.
    /// </summary>
    private float                              m_coolDown = 0.3f;
    private DHSoundEffect m_soundEffect;
    /// <summary>
    /// RunAction sets both, Updates advances m_runTime only while m_runAction is true, and
    /// DestroyAction clears both.
    /// </summary>
    private bool                               m_runAction;
    private float                              m_runTime;
    private List<DHBulletAttr>                 m_bulletList = new List<DHBulletAttr>();
    
    private float                              m_avatarOffset;
    private DHBodyType                         m_bodyType;
    private bool                               m_canBreak;
    private bool                               m_isReverse;
    
    /// <summary>
    /// Shake timing in seconds of run time. A zero duration, as left when there is no shake
    /// element, disables the shake entirely.
    /// </summary>
    private float                              m_shakeStartTime;
    private float                              m_shakeDuration;
    private bool                               m_shakeActive;
    
    /// <summary>
    /// Both are derived from the bullets in AttackRangeInit and stay zero when the action has no
    /// bullets.
    /// </summary>
    private Vector2                            m_attackRange = Vector2.zero;
    private Vector4                            m_attackRect = Vector4.zero;
    /// <summary>
    /// Holds one entry per bullet, in the same order as m_bulletList.
    /// </summary>
    private List<int>                          m_bufferIds = new List<int>();
    private List<DHActionEffectAttr>           m_effectList = new List<DHActionEffectAttr>();

    /// <summary>
    /// The same list object is given by reference to every bullet, both at creation and in
    /// SetBuffStateList.
    /// </summary>
    private List<Cmd.BuffState>                m_buffStateList = new List<Cmd.BuffState>();

    private long                               m_teamId = 0;
    public long                                m_cid = 0;      //  技能操作者
    public long                                m_hostCid = 0;  //  技能作用主体，Buff的施放者

    /// <summary>
    /// Read from XML. eHost makes StartBullet add TargetList to each bullet through
    /// manualAddTarget.
    /// </summary>
    public DHTargetType                        m_targetType = DHTargetType.eDefault;

    //  方便同排的技能表现
    private bool m_bulletAlone;


    /// <summary>
    /// If no element matches the id, every field keeps its default (m_id 0, m_source null) and
    /// Create still returns the half-empty instance.
    /// </summary>
    private DHAction(GameObject source, int id, bool actionWithHit)
    {
        // For id 1001 this yields the XPath Actions/action[@id='1001'].
        string xmlPath = string.Format("Actions/action[@id='{0}']", id);
        XmlElement xe = m_xmlDoc.SelectSingleNode(xmlPath) as XmlElement;
        if (xe != null)
        {
            m_id = id;
            m_source = source;
            if (m_source != null)
            {
                m_char = m_source.GetComponent<DHCharacter>();
            }
            // m_source and m_char must be set before parsing: EffectAdd checks m_char, and bullet
            // and effect creation during parsing need m_source.
            m_actionWithHit = actionWithHit;
            InitWithXmlElement(xe);
        }
    }
    
    //  xml Document
    private static XmlDocument                 m_xmlDoc = null;

    /// <summary>
    /// Copied onto each bullet only when that bullet is created. Bullets created during
    /// construction therefore get the value FinalHit held then, not a value set later.
    /// </summary>
    public bool                                FinalHit { get; set; }


    /// <summary>
    /// Caches the parsed table; with update true it drops the cache and reloads. The file under
    /// DHMacro.dataPath is preferred, with Application.dataPath as the fallback. If decryption
    /// yields null, the table stays null, including after a forced update.
    /// </summary>
    public static void LoadActionConfig(bool update = false)
    {
        if (update && m_xmlDoc != null)
        {
            m_xmlDoc = null;
        }
        if (m_xmlDoc == null)
        {
            string path = DHMacro.dataPath + "/XML/Actions.rc2";
            if (!System.IO.File.Exists(path))
            {
                path = Application.dataPath + "/XML/Actions.rc2";
            }
            
            string xmlStr = DHXML.DecryptRC2(path);
            if (xmlStr != null)
            {
                m_xmlDoc = new XmlDocument();
                m_xmlDoc.LoadXml(xmlStr);
            }
        }
    }

    //-----> inline functions
    public static Transform GetBoneByName(Transform parent, string boneName)
    {
        Transform boneTrans = null;
        if (boneName != null && boneName != string.Empty)
        {
            if (parent != null)
            {
                Transform[] trans = parent.GetComponentsInChildren<Transform>();
                foreach (Transform item in trans)
                {
                    if (item.name == boneName)
                    {
                        boneTrans = item;
                        break;
                    }
                }
            }
        }
        return boneTrans;
    }
    //-----> static functions

    public static DHAction Create(DHCharacter source, int id)
    {
        // Every overload ends in the three-argument Create with fromServer false.
        return Create(source.gameObject, id, false);
    }

    public static DHAction Create(GameObject source, int id)
    {
        return Create(source, id, false);
    }

    public static DHAction Create(GameObject source, int id, bool fromServer)
    {
        // Ids of zero or less, a missing source or an unloaded table give null instead of an
        // instance.
        if(id <= 0 || source == null || m_xmlDoc == null)
        {
            return null;
        }

        return new DHAction(source, id, fromServer);
    }

    #region Init with XmlElement
    //  解析action
    private void InitWithXmlElement(XmlElement xe)
    {
        if (xe == null || m_xmlDoc == null)
        {
            return;
        }
        m_name = DHXML.GetValueWithString(xe, "name");
        m_actionType = (DHActionType)DHXML.GetValueWithInt(xe, "actionType");
        m_predict = DHXML.GetValueWithBool(xe, "predict");
        m_manualMove = DHXML.GetValueWithBool(xe, "manualMove");
        m_speed = DHXML.GetValueWithFloat(xe, "speed");
        m_shiftCurveName = DHXML.GetValueWithString(xe, "shiftCurveName");
        // The literal text "null" in the XML means no shift curve.
        if (m_shiftCurveName != null && m_shiftCurveName.Equals("null"))
        {
            m_shiftCurveName = null;
        }
        m_collide = DHXML.GetValueWithBool(xe, "collide");
        m_targetType = (DHTargetType)DHXML.GetValueWithInt(xe,"targetType");
        m_coolDown = DHXML.GetValueWithFloat(xe, "coolDown");
        // For example, a coolDown of 0 or 0.1 in XML becomes 0.3.
        m_coolDown = Mathf.Max(m_coolDown, 0.3f);
        m_aniConnectionOptimal = DHXML.GetValueWithFloat(xe, "aniConnectionOptimal");
        m_nextActionRecordPoint = DHXML.GetValueWithFloat(xe, "nextActionRecordPoint");
        m_nextSkillRecordPoint = DHXML.GetValueWithFloat(xe, "nextSkillRecordPoint");
        m_prepareTime = DHXML.GetValueWithFloat(xe, "prepareTime");
        m_endTime = DHXML.GetValueWithFloat(xe, "endTime");
        m_bodyType = (DHBodyType)(DHXML.GetValueWithInt(xe, "bodyType"));
        m_avatarOffset = DHXML.GetValueWithFloat(xe, "avatarOffset");

        //  Action的特效，音效，抖屏，子弹的创建和销毁是否同步于Action本身
        m_bulletAlone = DHXML.GetValueWithBool(xe, "bulletAlone");

        XmlElement aniXe = xe.SelectSingleNode("aniAttr") as XmlElement;
        AniAttrInit(aniXe);
        XmlNodeList bulletXl = xe.SelectNodes("bulletAttr");
        BulletAttrAdd(bulletXl);

        XmlNodeList effectXl = xe.SelectNodes("effect");
        EffectAdd(effectXl);

        XmlElement soundXe = xe.SelectSingleNode("sound") as XmlElement;
        SoundAttrInit(soundXe);

        XmlElement shakeXe = xe.SelectSingleNode("shake") as XmlElement;
        ShakeAttrInit(shakeXe);
        //-----------------------> add for auxiliary data:
        AttackRangeInit();
        BufferIdInit();
        
        //--------> 修正特殊时间
        if (m_aniConnectionOptimal < 0.0f)
        {
            m_aniConnectionOptimal = 0;
        }
        // This makes the end time at least 0.01 later than the connection point. For example, an
        // optimal point of 0.5 with an endTime of 0.4 gives 0.51, and a negative optimal point
        // with an endTime of 0 gives 0 and 0.01.
        if (m_endTime < (m_aniConnectionOptimal + 0.01))
        {
            m_endTime = 0.01f + m_aniConnectionOptimal;
        }

        // Effect objects are created here, at construction, using whatever IsReverse value holds
        // at this point. StartEffect later resets them to the actual facing.
        EffectCreate();
    }

    //----------> action
    private void AniAttrInit(XmlElement xe)
    {
        if (xe == null)
        {
            return;
        }
        m_aniLoop = DHXML.GetValueWithBool(xe, "loop");
        m_aniName = DHXML.GetValueWithString(xe, "name");
        m_aniIsTrail = DHXML.GetValueWithBool(xe, "isTrail");
    }

    //视频表现元素xml录入
    private void BulletAttrAdd(XmlNodeList xl)
    {
        if (xl == null)
        {
            return;
        }
        foreach (XmlElement xe in xl)
        {
            if (xe == null)
                continue;

            m_bulletList.Add(new DHBulletAttr(
                DHXML.GetValueWithInt(xe, "id"),
                DHXML.GetValueWithString(xe, "name"),
                (DHBulletType)DHXML.GetValueWithInt(xe, "type"),
                DHXML.GetValueWithInt(xe, "amount"),
                DHXML.GetValueWithFloat(xe, "delay"))
                );


        }
        BulletsCreate();
    }

    /// <summary>
    /// When the quality level is below 3 and the character's type is the enum default or
    /// kTypeElite, no effects are added. m_effectList stays empty, so EffectCreate and StartEffect
    /// do nothing for this action.
    /// </summary>
    private void EffectAdd(XmlNodeList xl)
    {
        if (m_char != null && DHMain.qualityLevel < 3)
        {
            if (m_char.type == default(DH_CHAR_TYPE) || m_char.type == DH_CHAR_TYPE.kTypeElite)
            {
                return;
            }
        }
        if (xl == null)
        {
            return;
        }
        foreach (XmlElement xe in xl)
        {
            if (xe == null)
                continue;

            m_effectList.Add(new DHActionEffectAttr(
                DHXML.GetValueWithString(xe, "path"),
                DHXML.GetValueWithFloat(xe, "startTime"),
                DHXML.GetValueWithFloat(xe, "endTime"),
                DHXML.GetValueWithString(xe, "boneName"),
                DHXML.GetValueWithVector3(xe, "position"),
                DHXML.GetValueWithBool(xe, "world")
            ));
        }
    }

    private void SoundAttrInit(XmlElement xe)
    {
        m_soundEffect = DHSoundEffect.Create(xe);
    }

    /// <summary>
    /// A missing shake element leaves the duration at 0, which keeps Updates from ever shaking.
    /// </summary>
    private void ShakeAttrInit(XmlElement xe)
    {
        if (xe == null)
            return;
        m_shakeStartTime = DHXML.GetValueWithFloat(xe, "startTime");
        m_shakeDuration = DHXML.GetValueWithFloat(xe, "duration");
    }
    #endregion

    #region auxiliary data functions
    //-----------> auxiliary data functions
    private void AttackRangeInit()
    {
        if (m_bulletList == null)
        {
            return;
        }
        float minX = 0.0f, minY = 0.0f, maxX = 0.0f, maxY = 0.0f;
        foreach (DHBulletAttr item in m_bulletList)
        {
            Vector4 rect = DHBullet.AttackRange(item.m_bulletId);
            if (m_manualMove)
            {
                rect.w += m_speed * m_endTime;
            }
            else
            {
                if (!string.IsNullOrEmpty(m_shiftCurveName) && m_id != 13314013)
                {
                    rect.w += DHActionShiftManager.getShiftCurvePoint(m_shiftCurveName, m_endTime).x;
                    rect.z += DHActionShiftManager.getShiftCurvePoint(m_shiftCurveName, m_endTime).y;
                }
            }
            // Example: one bullet with rect x=1, y=-0.5, z=1, w=2 and no movement gives minX 0,
            // minY -0.5, maxX 3, maxY 0.5. That yields AttackRange (3, 1) and AttackRect (0, -0.5,
            // 3, 1).
            minX = Mathf.Min(minX, rect.x);
            minY = Mathf.Min(minY, rect.y);
            maxX = Mathf.Max(maxX, rect.w + rect.x);
            maxY = Mathf.Max(maxY, rect.z + rect.y);
        }

        m_attackRange.x = Mathf.Max(maxX, 0);
        m_attackRange.y = Mathf.Max(maxY - minY, 0);
        m_attackRect.x = minX;
        m_attackRect.y = minY;
        m_attackRect.z = maxX - minX;
        m_attackRect.w = maxY - minY;
    }

    /// <summary>
    /// Appends one buffer id per bullet, in bullet order.
    /// </summary>
    private void BufferIdInit()
    {
        if (m_bulletList == null)
        {
            return;
        }
        foreach (DHBulletAttr item in m_bulletList)
        {
            m_bufferIds.Add(DHBullet.BufferId(item.m_bulletId));
        }
    }

    /// <summary>
    /// Sums the hit counts of all bullets and only logs the total; nothing is stored.
    /// </summary>
    private void HitCountInit()
    {
        int amount = 0;
        foreach (DHBulletAttr item in m_bulletList)
        {
            amount += DHBullet.GetHitCount(item.m_bulletId);
        }
        Debug.Log(m_id + " " + m_name + " HitCount = " + amount);
    }

    //-----> property

    public int Id
    {
        get { return m_id; }
    }
    public GameObject Source
    {
        get { return m_source; }
    }

    public DHActionType ActionType
    {
        get { return m_actionType; }
    }

    public bool Predict
    {
        get { return m_predict; }
    }
    public float CoolDown
    {
        get { return m_coolDown; }
        // Setting the cooldown also calls AttackReset, which marks the action ready and cancels
        // any pending cooldown timer.
        set 
        { 
            m_coolDown = Mathf.Max(value, 0.3f);
            AttackReset();
        }
    }

    public float Speed
    {
        get { return m_speed; }
    }

    public bool Collide
    {
        get { return m_collide; }
    }

    public bool AttackReady
    {
        get { return m_attackReady; }
        set { m_attackReady = value; }
    }
    public bool IsReverse
    {
        get { return m_isReverse; }
        set { m_isReverse = value; }
    }

    public float AniConnectionOptimal
    {
        get { return m_aniConnectionOptimal; }
    }

    public float NextActionRecordPoint
    {
        get { return m_nextActionRecordPoint; }
    }

    public float NextSkillRecordPoint
    {
        get { return m_nextSkillRecordPoint; }
    }

    public float PrepareTime
    {
        get { return m_prepareTime; }
    }

    public float EndTime
    {
        get { return m_endTime; }
    }

    public string AniName
    {
        get { return m_aniName; }
    }

    public bool AniLoop
    {
        get { return m_aniLoop; }
    }

    public float AniDuration
    {
        get { return m_aniDuration; }
    }

    public bool AniIsTrail
    {
        get { return m_aniIsTrail; }
    }

    public float Shift
    {
        get { return 0.0f; }
    }

    public string ShiftCurve
    {
        get { return m_shiftCurveName; }
    }

    public bool ManualMove
    {
        get { return m_manualMove; }
    }

    public bool ActionWithHit
    {
        set { m_actionWithHit = value; }
    }

    public bool SendMsg
    {
        set { m_sendMsg = value; }
    }

    public List<DHCharacter> TargetList
    {
        get { return this.targetList; }
        set { targetList = value; }
    }

    public List<T_DHDamage> DamageList
    {
        get { return damageList; }
        set { damageList = value; }
    }

    public DHBattleSkillButtons SkillButton
    {
        get { return m_button; }
        set { m_button = value; }
    }

    public DHBodyType BodyType
    {
        get { return m_bodyType; }
        set { m_bodyType = value; }
    }

    public bool CanBreak
    {
        get { return m_canBreak; }
        set { m_canBreak = value; }
    }

    public DH_CHAR_CAMP Camp
    {
        get { return m_camp; }
        set { m_camp = value; }
    }

    public long TeamId
    {
        get { return m_teamId; }
        set { m_teamId = value; }
    }

    public int SlotIndex
    {
        get { return m_SlotIndex; }
        set { m_SlotIndex = value; }
    }

    public Vector2 AttackRange
    {
        get { return m_attackRange; }
    }
    public Vector4 AttackRect
    {
        get { return m_attackRect; }
    }
    public List<int> BufferIds
    {
        get { return m_bufferIds; }
    }

    public DHSoundEffect SoundEffect
    {
        get { return m_soundEffect; }
    }

    public float AvatarOffset
    {
        get { return m_avatarOffset; }
    }
    /// <summary>
    /// Reads avatarOffset straight from the table without building an action. It returns 0 when the
    /// table is not loaded, the id is zero or less, or no element matches.
    /// </summary>
    public static float GetAvatarOffset(int skillId)
    {
        float avatarOffset = 0;
        if (m_xmlDoc != null && skillId > 0)
        {
            string xmlPath = string.Format("Actions/action[@id='{0}']", skillId);
            XmlElement xe = m_xmlDoc.SelectSingleNode(xmlPath) as XmlElement;
            if (xe != null)
            {
                avatarOffset = DHXML.GetValueWithFloat(xe, "avatarOffset");
            }
        }
        return avatarOffset;
    }

    //  Action : RunAction
    public void RunAction()
    {
        //> 技能冷却处理----
        AttackReadyTimer();

        //> 播放特效 ---
        StartEffect();
        // Clearing the started flags lets Updates fire every bullet again in this run.
        foreach (DHBulletAttr item in m_bulletList)
        {
            if (item != null)
            {
                item.m_started = false;
            }
        }
        // The run flag enables Updates, and the timer restart measures bullet and shake start
        // times from this call.
        m_runAction = true;
        m_runTime = 0.0f;
        m_shakeActive = false;
    }

    /// <summary>
    /// Adds the frame time and fires each unstarted bullet once its start time is reached. For
    /// example, bullets at 0.1 and 0.3 fire on the first frames where the run time reaches those
    /// values. With Predict, all unstarted bullets fire on the first call.
    /// </summary>
    public void Updates(float deltaTime)
    {
        if (!m_runAction)
        {
            return;
        }

        m_runTime += deltaTime;
        // Bullets are skipped when shadow mode is on, unless a DHCharacter exists and is not
        // another player. StartBullet repeats the other-player check.
        if ((this.m_char && this.m_char.type != DH_CHAR_TYPE.kTypeOtherPlayer) || !DHMain.OtherPlayerShadowMode)
        {
            foreach (DHBulletAttr item in m_bulletList)
            {
                if (item != null && !item.m_started)
                {
                    if (Predict || m_runTime >= item.m_startTime)
                    {
                        StartBullet(item);
                    }
                }
            }
        }
        // The shake fires at most once per run, because m_shakeActive is cleared only by
        // RunAction.
        if (!m_shakeActive && m_shakeDuration > 0 && m_runTime >= m_shakeStartTime)
        {
            DHMain.ScreenShake(m_shakeDuration);
            m_shakeActive = true;
        }
    }
    /// <summary>
    /// Sends a DH_BULLET_INFO message whose type is fixed at 1, carrying the given cid and this
    /// action's id.
    /// </summary>
    public void sendBulletsInfo(long cid)
    {
        Cmd.BulletInfo bulletInfo = new Cmd.BulletInfo();
        bulletInfo.type = 1;
        bulletInfo.cid = cid;
        bulletInfo.actionId = m_id;
        Debug.Log("sendBulletsInfo, cid=" +cid + ",m_id=" + m_id);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.DH_BULLET_INFO, bulletInfo);
    }

    /// <summary>
    /// Only bullets without an object are instantiated, so calling this again does not create
    /// duplicates.
    /// </summary>
    private void BulletsCreate()
    {
        foreach (DHBulletAttr item in m_bulletList)
        {
            if (item != null && item.m_bulletObject == null)
            {
                CreateBulletsWithAttr(item);
            }
        }
    }

    /// <summary>
    /// Instantiates the named bullet prefab under the main object and adds a kinematic,
    /// gravity-free Rigidbody and a DHBullet. It copies the buff list, FinalHit and action id
    /// before calling Init. When there is no source or no prefab, m_bulletObject stays null and
    /// StartBullet tries again later.
    /// </summary>
    private void CreateBulletsWithAttr(DHBulletAttr bulletAttr)
    {
        if (bulletAttr == null)
        {
            return;
        }
        DHBullet bullet = null;
        if (m_source != null)
        {
            UnityEngine.Object bulletObj = DHBullet.GetBulletPrefeb(bulletAttr.m_bulletName);
            if (bulletObj != null)
            {
                GameObject bulletInstance = (GameObject)UnityEngine.Object.Instantiate(bulletObj);
                if (bulletInstance != null)
                {
                    bulletInstance.name = "bullet";
                    bulletInstance.transform.parent = DHMain.m_mainObject.transform;
                    bulletInstance.SetActive(true);
                    Rigidbody rigidbody = bulletInstance.AddComponent<Rigidbody>();
                    if (rigidbody != null)
                    {
                        rigidbody.isKinematic = true;
                        rigidbody.useGravity = false;
                    }
                    bullet = bulletInstance.AddComponent<DHBullet>();
                    if (bullet != null)
                    {
                        if (m_buffStateList != null)
                        {
                            bullet.BuffStateList = m_buffStateList;
                        }

                        bullet.FinalHit = FinalHit;
                        bullet.ActionId = m_id;
                        bullet.Init(m_source, IsReverse, bulletAttr.m_bulletId, m_actionWithHit, true);
                        //判断是否是空中技能
                        int lastTwoDigits = m_id;
                        // This keeps the last two decimal digits. For example, id 10502 gives
                        // 10502 - 105*100 = 2, so an eOurNormal action with that id gets AirHit
                        // false.
                        lastTwoDigits = lastTwoDigits - (lastTwoDigits / 100 * 100);
                        if (m_actionType == DHActionType.eOurNormal &&
                            (lastTwoDigits == 1 || lastTwoDigits == 2))
                        {
                            bullet.AirHit = false;
                        }
                        // Attached bullets are destroyed with the action. Bullets marked alone are
                        // destroyed only when DestroyAllBullets is called with all set to true.
                        bulletAttr.m_attached = !m_bulletAlone;
                        bulletAttr.m_bulletObject = bullet;
                    }
                }
            }
        }
    }
    private void StartBullet(DHBulletAttr bulletAttr)
    {
        if (bulletAttr == null)
        {
            return;
        }

        if (this.m_char && this.m_char.type == DH_CHAR_TYPE.kTypeOtherPlayer && DHMain.OtherPlayerShadowMode)
        {
            return;
        }
        // The bullet is marked started before creation, so if creation fails, it is not retried
        // again in the same run.
        bulletAttr.m_started = true;
        //-----> 创建bullet :为非空时不创建
        if (bulletAttr.m_bulletObject == null)
        {
            CreateBulletsWithAttr(bulletAttr);
        }
        //-----> values transmit
        if (bulletAttr.m_bulletObject != null)
        {
            bulletAttr.m_bulletObject.SendMsg = m_sendMsg;
            bulletAttr.m_bulletObject.m_targetType = m_targetType;

            if (m_actionWithHit)
            {
                bulletAttr.m_bulletObject.TargetList = TargetList;
                bulletAttr.m_bulletObject.DamageList = DamageList;
            }
            bulletAttr.m_bulletObject.m_teamId = TeamId;
            bulletAttr.m_bulletObject.m_cid = m_cid;
            bulletAttr.m_bulletObject.m_hostCid = m_hostCid;
            // Predicted actions fire all bullets on the first frame, so each bullet's start time
            // becomes its hit delay instead.
            bulletAttr.m_bulletObject.HitDelay = m_predict ? bulletAttr.m_startTime : 0;

            // Breakable actions turn no-hit or default-feature bullets into normal ones. Every
            // other case restores DefaultFeature, so an override from an earlier run does not
            // carry over.
            if(m_canBreak &&
               (bulletAttr.m_bulletObject.Feature == BulletFeature.eNoHit || bulletAttr.m_bulletObject.Feature == default(BulletFeature)))
            {
                bulletAttr.m_bulletObject.Feature = BulletFeature.eNormal;
            }else
            {
                bulletAttr.m_bulletObject.Feature = bulletAttr.m_bulletObject.DefaultFeature;
            }
            if (m_targetType == DHTargetType.eHost)
            {
                bulletAttr.m_bulletObject.manualAddTarget(TargetList);
            }

            //-----> position and velocity
            bulletAttr.m_bulletObject.ResetBullet(IsReverse);
        }
    }

    //> 技能冷却处理----
    private void AttackIsReadyByTimer()
    {
        AttackReset();

        if (m_button)
        {
            m_button.SkillReadyEffect();
        }
        DHMain.m_timerManager.StopTimer(AttackIsReadyByTimer);
    }
    /// <summary>
    /// Stops the timers registered under both cooldown callbacks, so a pending cooldown cannot fire
    /// after a reset.
    /// </summary>
    public void AttackReset()
    {
        m_attackReady = true;
        if (m_button)
        {
            m_button.Reset();
        }
        DHMain.m_timerManager.StopTimer(AttackReset);
        DHMain.m_timerManager.StopTimer(AttackIsReadyByTimer);
    }

    /// <summary>
    /// With a cooldown of 0.3, the button rotates for 0.3 seconds and AttackIsReadyByTimer runs 0.3
    /// seconds later.
    /// </summary>
    public void AttackReadyTimer()
    {
        if (m_coolDown > 0)
        {
            if (m_button)
            {
                m_button.StartRotate(m_coolDown);
            }
            DHMain.m_timerManager.StartTimer(AttackIsReadyByTimer, m_coolDown);
        }else
        {
            AttackIsReadyByTimer();
        }
    }


    //获取创建技能一段时间所有的表现
    private void EffectCreate(DHActionEffectAttr effect)
    {
        if (effect == null)
        {
            return;
        }
        Transform boneTrans = GetBoneByName(m_source.transform, effect.BoneName);
        if (boneTrans == null)
        {
            boneTrans = m_source.transform;
        }

        Vector3 localPos = effect.Position;
        if (IsReverse)
        {
            localPos.x = -localPos.x;
        }

        effect.EffectObject = DHSpecialEffect.AddNewSpecialEffectCustom(
                        effect.EffectPath,
                        effect.StartTime,
                        effect.EndTime,
                        boneTrans,
                        localPos,
                        IsReverse,
                        Vector3.zero,
                        false,
                        effect.World, true);
    }

    private void EffectCreate()
    {
        foreach (DHActionEffectAttr item in m_effectList)
        {
            EffectCreate(item);
        }
    }

    /// <summary>
    /// Skipped for other players' characters in shadow mode. Otherwise it rebuilds effects that are
    /// missing or report empty, then resets each one with the current facing and mirrored offset.
    /// </summary>
    private void StartEffect()
    {
        if ((this.m_char && this.m_char.type == DH_CHAR_TYPE.kTypeOtherPlayer) &&
            DHMain.OtherPlayerShadowMode)
        {
            return;
        }
        foreach (DHActionEffectAttr item in m_effectList)
        {
            if (item != null)
            {
                if (item.EffectObject == null || item.EffectObject.EffectObjectEmpty())
                {
                    EffectCreate(item);
                }
                Vector3 localPos = item.Position;
                if (IsReverse)
                {
                    localPos.x = -localPos.x;
                }
                item.EffectObject.EffectReset(IsReverse, localPos);
            }
        }
    }
    #endregion

    //----------> destroy
    public void DestroyAction(bool destroyEffect, bool destroyAllBullets = false)
    {
        // Stopping the run halts Updates. With destroyEffect false, effects, bullets and sound are
        // left running.
        m_runAction = false;
        m_runTime = 0.0f;

        if (destroyEffect)
        {
            // destroyAllBullets also forces the effect destruction. The forced path clears the
            // references, so the next RunAction and StartBullet rebuild them.
            DestroyEffect(destroyAllBullets);
            DestroyAllBullets(destroyAllBullets);
            if (m_soundEffect != null)
            {
                m_soundEffect.Stop();
            }
        }
    }

    /// <summary>
    /// Without force, the effect object reference is kept so that StartEffect can reset it later.
    /// </summary>
    private void DestroyEffect(bool force = false)
    {
        foreach (DHActionEffectAttr item in m_effectList)
        {
            if (item != null)
            {
                if (item.EffectObject != null)
                {
                    item.EffectObject.EffectDestroy(force);
                    if (force)
                    {
                        item.EffectObject = null;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Destroys only attached bullets, unless all is true. Only with all true are the references
    /// cleared, so they are recreated on the next start.
    /// </summary>
    private void DestroyAllBullets(bool all)
    {
        if (m_bulletList == null)
        {
            return;
        }
        foreach (DHBulletAttr item in m_bulletList)
        {
            if (item != null && item.m_bulletObject != null)
            {
                if (all || item.m_attached)
                {
                   item.m_bulletObject.DestroyProcess(all);
                   if (all)
                   {
                       item.m_bulletObject = null;
                   }
                }
            }
        }
    }


    #region set buff atate
    /// <summary>
    /// A null list is ignored. Otherwise the list replaces the current one and is pushed to every
    /// existing bullet; bullets created later receive it in CreateBulletsWithAttr.
    /// </summary>
    public void SetBuffStateList(List<Cmd.BuffState> pStates)
    {
        if (pStates != null)
        {
            m_buffStateList = pStates;
            foreach (DHBulletAttr item in m_bulletList)
            {

                if (item != null && item.m_bulletObject != null)
                {
                    item.m_bulletObject.BuffStateList = m_buffStateList;
                }
            }
        }
    }
    #endregion
}
