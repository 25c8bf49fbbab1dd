/*
 * A plain data holder for one player's state: identity, level and experience, combat stats,
 * currencies, capacities, pet follower, equipment models and bones, scene-block progress and buff
 * lists. It has fields only and no methods, so callers set every value and keep related fields
 * consistent. Reference fields such as the lists, dictionary, arrays and callbacks stay null until
 * something assigns them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHPlayerBakInfo
{
    public Cmd.GuildInfo mGuildInfo;
    public long cid;
    public int pid;
    /// <summary>
    /// Level, HP and currency values mix int and long, so copying between them can need a cast.
    /// </summary>
    public int lv;
    //增加历史最高战力的绑定
    public long hv;
    public int m_currExp;
    public int m_nextExp;
    //战斗力
    public long combatPower;
    //增加活力值显示功能,注意mp,exp,exploit字段的统一
    public int MaxAcPoint;
    public int CurrAcPoint;
    public int mp;
    public int exp;
    public long exploit;
    public int RankAC;
	public int RankLV;
	public int RankForces;
	public int RankPk;
    public int VipLv;
    
    //龙框 玩家升级动画
    public int m_levelUpEffectCount;
    public int m_skillRemainUpNum;
	public int m_richRanking;//SendLogin时reverse
	public int m_dpsRanking;
	
	//异常状态框
	public float m_attackSpeed;
	
    /// <summary>
    /// HP and its maximum are long, while most other stats here are int or float.
    /// </summary>
    public long HpMax;
    public long hp;
    public float m_criticalHitChance;     //会心
    public float m_criticalHitDamage;    //会心伤害
    public int m_armor;          //护甲
    public int m_damage;
    public int m_strength;
    public int m_dexterity;     //力量，敏捷，智力，活力
    public int m_intelligence;
    public int m_vitality;
    /// <summary>
    /// One declaration gives the current minimum and maximum attack; the base pair follows on the
    /// next line.
    /// </summary>
    public float m_minAttack, m_maxAttack;
    public float m_baseMinAttack, m_baseMaxAttack;
    public int m_baseArmor;
    public int m_doubleHitRate; //二段攻击几率
    public long m_teamId;//---队id

    public float DodgeChance;     //闪避
    public int m_addLifePercent;
    public int m_addLifeAfterEachKill;
    public int m_addMoveSpeed;
    public int m_magicFind;//！！佣兵gold
    public float m_blockChance;     //--- 格挡率
    public float m_scoreChance;     //积分比例
    public float m_expPercentage;     //经验加成
    public float m_goldPercentage;     //金币加成
    public float Speed;          //移动速度
	
	//[基础属性]这里部分值已被废处理，仅作部分显示保留
    public float m_chcResistance;    //会心抵挡
    public float m_chdResistance;//会心伤害抵挡
    public float m_doubleHitResistance;//秒杀抵抗

	//公会buff附带列表
	public List<Cmd.BuffState> m_DefalutGuildBuffList;
    //mozun skill normal attack groupCount           
    public int MaxNormalAttack;
    //用于计算get 和传奇奖励前的积累值
	public long mLastUpdateGold;
    /// <summary>
    /// Each mLastUpdate field pairs with the matching mGold, mMoney or mBoundMoney field below it.
    /// </summary>
    public long mLastUpdateMoney;
    public long mLastUpdateBoundMoney;
    public long mGold;
    public long mMoney;//充值货币数
    public long mBoundMoney;//赠送货币数
    public int mStone;//！！隐石,未调
	public int mBagCapacity;
	public int mStorageCapacity;
    public int mfriendShip;	
    public Cmd.RewardCounter mRewardCounter;
    //活力值
    public int m_livenessPoint = 0;

    //跟随宠物控制
	public GameObject m_follower;
	public DHFollower m_followerCtrl;
	/// <summary>
	/// The pet starts visible because this flag defaults to false.
	/// </summary>
	public bool m_isPetHide = false;
	public List<DHAction> petAction;

    /// <summary>
    /// Equipment is keyed by string; lookups with an unknown key need TryGetValue or ContainsKey to
    /// avoid an exception.
    /// </summary>
    public Dictionary<string, DHEquipment> m_currentEquipment;

    public Callback<Collider> delegateBeHitBoxColliderEnter;
    public Callback<Collider> delegateBeHitBoxColliderStay;
    public Callback<Collider> delegateBeHitBoxColliderExit;

    /// <summary>
    /// Starts at -1 instead of the default 0, while m_currentSceneBlock keeps the default 0.
    /// </summary>
    public int m_sceneBlockTotal = -1;
    /// <summary>
    /// Starts at the zero vector, the same value a Vector2 field has by default.
    /// </summary>
    public Vector2 m_blockTrigger = new Vector2(0,0);

    /// <summary>
    /// These four per-part arrays are assigned separately, so their lengths are not tied together
    /// by this type.
    /// </summary>
    public GameObject[] m_equipmentModel;//---武器模型列表
    public int[] m_equipmentLevel;//---护具等级
    public List<GameObject>[] m_equipmentEffects;//---各部件 特效列表
    public Transform[] m_bones;     //---各部件挂接点
    //宠物变身
    public int m_petId;

    //角色信息显示端口 用于更新 等级 经验条显示 强制刷新用
    public DHCharShowInfo m_showInfo;
    
    public int m_currentSceneBlock;
    public bool m_thisBlockDone;
    public bool m_isBlockClear;
    public bool m_resetBound;
    public DHBattleFriendBtn m_friendBtn;
    public bool IsReverse;
	public string characterName;
	
	//角色Buffer
	public ArrayList m_bufferList;
	public ArrayList m_debufferList;
	public Animation m_animationInBuffer;
	public Transform m_bufferPanel;
}
