/*
 * Declares the delegate types and enums used across the game scripts. The two delegates are the
 * callback shape DHTimerManager runs and the close handler a query window keeps. The enums name
 * buffs, bullets, classes, colliders, damage, fonts, sounds, portals, targets, camps, states,
 * control modes, skill icons and function buttons. A member without an explicit value counts on
 * from 0 in declared order, so inserting a member shifts every value after it wherever these are
 * stored or exchanged as numbers.
 */
namespace DHScripts
{
    /// <summary>
    /// DHTimerManager tells timers apart by this delegate's equality, so the same method on the
    /// same object always names the same timer.
    /// </summary>
    public delegate void DHTimerCallBack();

    /// <summary>
    /// The shape that OpenQueryWindow stores in QueryWindow.m_closeHandler.
    /// </summary>
    public delegate void DHQueryCloseHandler();

    public enum BufferEffectPos
    {
        eZero,
        eHead,
        eCenter,
        eFoot,
    }

    /// <summary>
    /// The buffs are listed alphabetically by position, so inserting one in name order renumbers
    /// every buff after it.
    /// </summary>
    public enum BufferType
    {
        eAgilityBuff,
        eAttackBuff,
        eCriticalDamegeBuff,
        eCriticalProbabilityBuff,
        eDeffenceBuff,
        eDizzy,
        eDodgeProbabilityBuff,
        eDoubleDamegaBuff,
        eDoubleExpBuff,
        eDoubleProbabilityBuff,
        eFlyHit,
        eFrozen,
        eGoldFindingBuff,
        eGuildBuff1,
        eGuildBuff2,
        eGuildBuff3,
        eGuildBuff4,
        eGuildBuff5,
        eHpBuff,
        eIntelligenceBuff,
        eInvincible,
        eKnockDown,
        eMagicFindingBuff,
        eMoreExpBuff,
        ePhisicalBuff,
        ePoisoned,
        eSheep,
        eSlowDown,
        eSpeedUpBuff,
        eStrengthBuff,
        eSuperArmor,
    }

    public enum BulletFeature
    {
        eNormal,
        eNoHit,
    }

    /// <summary>
    /// The values are explicit: None is 0 and the classes run from 11 to 16, so reordering the
    /// members keeps their numbers.
    /// </summary>
    public enum CharType
    {
        None = 0,
        Warrior = 11,
        Assassin = 12,
        Wizard = 13,
        Warrior_1 = 14,
        Assassin_1 = 15,
        Wizard_1 = 16,
    }

    public enum ColliderType
    {
        eBox,
        eSphere,
        eCapsule,
    }

    public enum DHAESDestroyType
    {
        eImmediately,
        eNextAction,
    }

    public enum DHBulletType
    {
        eStraightFight,
    }

    public enum DHFontType
    {
        eCriticalHit,
        eDoubleHit,
        eHitFontLarge,
        eHitFontNormal,
        eIncHpFont,
        eMissFont,
        eMsyhFont,
        eNormalHitEnemy,
        eNormalHitOur,
    }

    public enum DHFriendBtnType
    {
        eNone,
        eChar,
        eInvite,
    }

    public enum DHPortalKind
    {
        ePortalNextLevel,
        ePortalPreLevel,
        ePortalBossLevel,
        ePortalSecretLevel,
        ePortalSecretEnemy,
        ePortalBackTown,
        ePortalBackBattle,
        ePortalTown,
    }

    /// <summary>
    /// Positional values: e11Hit is 0 and eUpgrade is 48.
    /// </summary>
    public enum DHSoundClipType
    {
        e11Hit,
        e12Hit,
        e13Hit,
        eBuff,
        eCleanUp,
        eClick1,
        eClick2,
        eClick3,
        eCrash1,
        eCrash2,
        eDice,
        eDragSkills,
        eEquip,
        eError1,
        eError2,
        eError3,
        eForge,
        eGold,
        eGround,
        eHealthPot,
        eHit,
        eIdentify,
        eImprove,
        eInheritSucc,
        eInlay,
        eLevelUp,
        eLiquid,
        ePickUp1,
        ePickUp2,
        ePutInOneKey,
        eSalvageSucc,
        eSave,
        eScroll,
        eSell,
        eSkillReady,
        eSolid,
        eStarGot,
        eSuccess1,
        eSuccess2,
        eSuccess3,
        eSuccess4,
        eSuperImprove,
        eTask,
        eTeammateIn,
        eTeammateOut,
        eTransfer,
        eUnlock,
        eUnwield,
        eUpgrade,
    }

    public enum DHTargetType
    {
        eDefault,
        eHost,
        eMySelf,
        ePlayer,
        eOtherTeam,
        eSameTeamIncludeSelf,
        eSameTeamExludeSelf,
    }

    /// <summary>
    /// DHPassiveRole places other players in kCampPlayer.
    /// </summary>
    public enum DH_CHAR_CAMP
    {
        kCampPlayer,
        kCampEnemy,
    }

    /// <summary>
    /// DHUtils.CheckFollowNPCAndPlayerAlive treats kStateDead as dead, and it treats PreDead as
    /// dead too.
    /// </summary>
    public enum DH_CHAR_STATE
    {
        kStateNone,
        kStateIdle,
        kStateWalk,
        kStateAttack,
        kStateBeHit,
        kStateFloatingUp,
        kStateFalling,
        kStateGrounded,
        kStateGroundHit,
        kStateKnockDown,
        kStateStandUp,
        kStateDead,
        kStateAppearing,
        kStateUnknow,
    }

    /// <summary>
    /// DHPassiveRole sets kTypeOtherPlayer for other players' characters.
    /// </summary>
    public enum DH_CHAR_TYPE
    {
        kTypeNormal,
        kTypeElite,
        kTypeBoss,
        kTypeEnemy,
        kTypeNPC,
        kTypePlayer,
        kTypeOtherPlayer,
        kTypeFollower,
        kBreakableObj,
        kTypeLittle,
        kTypeMozunPlayer,
        kTypeOtherMozunPlayer,
    }

    public enum DH_CONTROL_MODE
    {
        DH_CONTROL_JOYSTICK_MODE,
        DH_CONTROL_TOUCH_MODE,
        DH_CONTROL_MOVE_MODE,
    }

    public enum DH_DAMAGE_TYPE
    {
        kDamageNormal,
        kDamegeMiss,
        kDamageCriticalHit,
        kDamageDoubleHit,
        kDamageIncHp,
    }

    public enum DH_MOVE_TYPE
    {
        kMoveNone,
        kMoveWalk,
        kMoveAttack,
        kMoveBeHit,
    }

    public enum DestroyType
    {
        eDuration,
        eCollided,
        eCurrentOnce,
    }

    public enum FuncBtnType
    {
        eNone,
        eBag,
        eSkill,
        eStore,
        eStorage,
        eImprove,
        eInlay,
        eForge,
        eInherit,
        eRefining,
        eSalvage,
        eCleanAttr,
        eSocial,
        eChat,
        eGuild,
        eStall,
        eRank,
        eEmail,
        eSetting,
        eRecharge,
        eRechargeActivity,
        eVip,
        eGift,
        eActivity,
        eLiveness,
        eFollis,
        eExchange,
        eCarnival,
        eTowerOfBabel,
        eHeroBattle,
        ePk,
        ePve,
        eBoss,
        eLordLand,
        eArtifact,
        eMozun,
        eLuckyPoint,
        /// <summary>
        /// eCount is 37, the number of members above it. It stays equal to that count only while
        /// new members are added above it.
        /// </summary>
        eCount,
    }

    public enum HitType
    {
        eNone,
        eNormal,
        eHover,
        eKnockDown,
    }

    public enum SkillIconState
    {
        eNormal,
        eDisable,
        eHighlight,
    }

    public enum SkillItemType
    {
        eNormal,
        eEmpty,
        eLock,
        eNotLearning,
    }
}
