/*
 * Copies a character's state into a DHPlayerBakInfo and back, so the state can be set aside and
 * later put back on this character. GetCharacterBakInfo assigns each field to the backup and drops
 * this character's references to the follower, the follower controller and m_showInfo, so the
 * backup holds them until a restore. RestoreCharacterFromBakInfo assigns the fields back and
 * reattaches the followers through SetFollowers. It also swaps the saved show-info object in for
 * the current one. ShowOtherInfos shows that object and places it above the character.
 */
using UnityEngine;
using DHScripts;
using Cmd;

public abstract partial class DHCharacter : MonoBehaviour
{
	public delegate void MoveFinishCbk();

	#region 游戏副本备份
	/// <summary>
	/// This is plain field assignment. Any reference-typed field ends up shared by the character
	/// and the backup, so changes made to such an object before a restore are seen through both.
	/// </summary>
	protected void GetCharacterBakInfo(DHPlayerBakInfo bak)
	{
		bak.m_DefalutGuildBuffList = m_DefalutGuildBuffList;
		bak.m_follower = m_follower;
		bak.m_followerCtrl = m_followerCtrl;
		bak.petAction = petAction;
		// The follower and its controller are cleared on this character only after they have been
		// copied to the backup. A restore reattaches them through SetFollowers.
		m_follower = null;
		m_followerCtrl = null;
		bak.m_currentEquipment = m_currentEquipment;
		bak.m_bones = m_bones;
		bak.m_equipmentModel = m_equipmentModel;
		bak.cid = cid;
		bak.pid = pid;
		bak.combatPower = combatPower;
		bak.DodgeChance = DodgeChance;
		bak.exp = exp;
		bak.exploit = exploit;
		bak.hp = m_hp;
		bak.HpMax = HpMax;
		bak.hv = hv;
		bak.lv = lv;
		bak.m_addLifeAfterEachKill = m_addLifeAfterEachKill;
		bak.m_addLifePercent = m_addLifePercent;
		bak.m_addMoveSpeed = m_addMoveSpeed;
		bak.m_armor = m_armor;
		bak.m_attackSpeed = m_attackSpeed;
		bak.m_baseArmor = m_baseArmor;
		bak.m_baseMaxAttack = m_baseMaxAttack;
		bak.m_baseMinAttack = m_baseMinAttack;
		bak.m_blockChance = m_blockChance;
		bak.m_chcResistance = m_chcResistance;
		bak.m_chdResistance = m_chdResistance;
		bak.m_criticalHitChance = m_criticalHitChance;
		bak.m_criticalHitDamage = m_criticalHitDamage;
		bak.m_damage = m_damage;
		bak.m_dexterity = m_dexterity;
		bak.m_doubleHitRate = m_doubleHitRate;
		bak.m_doubleHitResistance = m_doubleHitResistance;
		bak.m_expPercentage = m_expPercentage;
		bak.m_goldPercentage = m_goldPercentage;
		bak.m_intelligence = m_intelligence;
		bak.m_magicFind = m_magicFind;
		bak.m_maxAttack = m_maxAttack;
		bak.m_minAttack = m_minAttack;
		bak.m_scoreChance = m_scoreChance;
		bak.m_strength = m_strength;
		bak.m_teamId = m_teamId;
		bak.m_vitality = m_vitality;
		bak.mp = mp;
		bak.RankAC = RankAC;
		bak.RankForces = RankForces;
		bak.RankLV = RankLV;
		bak.RankPk = RankPk;
		bak.Speed = Speed;
		bak.VipLv = VipLv;
		bak.delegateBeHitBoxColliderEnter = this.delegateBeHitBoxColliderEnter;
		bak.delegateBeHitBoxColliderExit = this.delegateBeHitBoxColliderExit;
		bak.delegateBeHitBoxColliderStay = this.delegateBeHitBoxColliderStay;
		bak.MaxNormalAttack = MaxNormalAttack;
		bak.m_showInfo = m_showInfo;
		// The show-info object is handed to the backup so it survives. A restore destroys any
		// show-info object created in the meantime before taking this one back.
		m_showInfo = null;
		bak.IsReverse = IsReverse;
		bak.characterName = characterName;
		bak.m_bufferList = m_bufferList;
		bak.m_debufferList = m_debufferList;
		bak.m_animationInBuffer = m_animationInBuffer;
	}
	
	/// <summary>
	/// Reverse of GetCharacterBakInfo.
	/// </summary>
	protected void RestoreCharacterFromBakInfo(DHPlayerBakInfo bak)
	{
		m_DefalutGuildBuffList = bak.m_DefalutGuildBuffList;
		m_currentEquipment = bak.m_currentEquipment;
		m_bones = bak.m_bones;
		m_equipmentModel = bak.m_equipmentModel;
		cid = bak.cid;
		pid = bak.pid;
		combatPower = bak.combatPower;
		DodgeChance = bak.DodgeChance;
		exp = bak.exp;
		exploit = bak.exploit;
		HpMax = bak.HpMax;
		m_hp = bak.hp;
		hv = bak.hv;
		lv = bak.lv;
		m_addLifeAfterEachKill = bak.m_addLifeAfterEachKill;
		m_addLifePercent = bak.m_addLifePercent;
		m_addMoveSpeed = bak.m_addMoveSpeed;
		m_armor = bak.m_armor;
		m_attackSpeed = bak.m_attackSpeed;
		m_baseArmor = bak.m_baseArmor;
		m_baseMaxAttack = bak.m_baseMaxAttack;
		m_baseMinAttack = bak.m_baseMinAttack;
		m_blockChance = bak.m_blockChance;
		m_chcResistance = bak.m_chcResistance;
		m_chdResistance = bak.m_chdResistance;
		m_criticalHitChance = bak.m_criticalHitChance;
		m_criticalHitDamage = bak.m_criticalHitDamage;
		m_damage = bak.m_damage;
		m_dexterity = bak.m_dexterity;
		m_doubleHitRate = bak.m_doubleHitRate;
		m_doubleHitResistance = bak.m_doubleHitResistance;
		m_expPercentage = bak.m_expPercentage;
		m_goldPercentage = bak.m_goldPercentage;
		m_intelligence = bak.m_intelligence;
		m_magicFind = bak.m_magicFind;
		m_maxAttack = bak.m_maxAttack;
		m_minAttack = bak.m_minAttack;
		m_scoreChance = bak.m_scoreChance;
		m_strength = bak.m_strength;
		m_teamId = bak.m_teamId;
		m_vitality = bak.m_vitality;
		mp = bak.mp;
		RankAC = bak.RankAC;
		RankForces = bak.RankForces;
		RankLV = bak.RankLV;
		RankPk = bak.RankPk;
		Speed = bak.Speed;
		VipLv = bak.VipLv;
        // Followers are restored through SetFollowers rather than by direct assignment, unlike the
        // save path, which reads the fields directly.
        SetFollowers(bak.m_follower, bak.m_followerCtrl);
		petAction = bak.petAction;
		delegateBeHitBoxColliderEnter = bak.delegateBeHitBoxColliderEnter;
		delegateBeHitBoxColliderExit = bak.delegateBeHitBoxColliderExit;
		delegateBeHitBoxColliderStay = bak.delegateBeHitBoxColliderStay;
		// A show-info object built while the backup was held would be left without an owner once
		// m_showInfo is overwritten below, so it is destroyed first.
		if(m_showInfo != null)
		{
			GameObject.Destroy(m_showInfo.gameObject);
		}
		m_showInfo = bak.m_showInfo;
		IsReverse = bak.IsReverse;
		characterName = bak.characterName;
		m_bufferList = bak.m_bufferList;
		m_debufferList = bak.m_debufferList;
		m_animationInBuffer = bak.m_animationInBuffer;
	} 
	#endregion
	
	/// <summary>
	/// Recomputes m_showInfoOffset on every call, even when there is no show-info object, and moves
	/// the object to the character's position plus that offset.
	/// </summary>
	public void		ShowOtherInfos()
	{
		if(m_showInfo != null)
		{
            m_showInfo.gameObject.SetActive(true);
		}
		Vector3 tempOffset = new Vector3(0f, 2f, 0f);
        // With a controller, x and z come from its center and y is its height + 0.2. A height of
        // 1.8 gives y 2.0, or 2.4 with wings. Without a controller the offset is (0, 2, 0), or (0,
        // 2.4, 0) with wings.
        if (controller)
        {
            tempOffset = controller.center;
            tempOffset.y = controller.height + 0.2f;
        }
        m_showInfoOffset = tempOffset;
		if(m_hasWing)
		{
			m_showInfoOffset.y += 0.4f;
		}
		if(m_showInfo != null)
		{
			m_showInfo.transform.position = T_transform.position + m_showInfoOffset;
		}
	}
}
