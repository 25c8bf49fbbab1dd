/// <summary>
/// Declares enums shared by game code: rename targets, character, body, equipment, fly and scene
/// kinds, sound indexes, task NPC and enemy ids, and task step types. A member without an explicit
/// number counts on from the member before it, starting at 0. TASK_NPC_ID, TaskStepType,
/// DH_EQUIPMENT_TYPE, DHSoundType, eNpcFrom and GetAttentionTarget give numbers explicitly, so
/// reordering their members keeps their values. In the other enums, inserting a member renumbers
/// every member after it. The file holds no logic.
/// </summary>
public enum ChangeType
{
    ChangeCharName,
    ChangeGuildName,
}

public enum CharacterConst
{
    CHAR_ENERGY_NOT_ENOUGH,
}

public enum CharaterStatus
{
    GAME,
}

public enum DHAIStepType
{
    CHANGE_SCENE,
    MOVE_TO,
}

public enum DHActionType
{
    eOurNormal,
}

public enum DHBodyType
{
    eNormal,
    eSuperArmor,
    eInvincible,
}

public enum DHEnemyPanelType
{
    eNone,
    eNormal,
    eElite,
    eBoss,
}

public enum DHLivenessType
{
    eActivityAcademy,
    eActivityElite,
    eActivityGuard,
    eActivityMine,
    eActivityOther,
    eActivitySurvive,
    eActivityVat,
    eCallHelp,
    eHelpOther,
    eLogin,
    ePVE,
    ePVP,
}

public enum DHObjectItemType
{
    GOLD,
    CRYSTAL,
    Stone,
}

/// <summary>
/// Index into DHSoundEffect's sound names ("appear", "dead").
/// </summary>
public enum DHSoundType
{
    eDead = 1,
}

public enum DH_APPEAR_TYPE
{
    kNone,
    kBoss,
}

public enum DH_EQUIPMENT_TYPE
{
    kHead = 1,
    kBoots = 6,
    /// <summary>
    /// Takes its number from DHBagUtils.CST_PET_PART, so that value must be a compile-time integer
    /// constant.
    /// </summary>
    kFollower = DHBagUtils.CST_PET_PART,
}

public enum DH_FLY_TYPE
{
    kNormal,
    kInertia,
    kBounce,
}

public enum DH_SCENE_OBJECT_TYPE
{
    TYPE_PORTAL,
}

public enum ROOM_MODE
{
    ROOM_MODE_SINGLE,
}

public enum SCENE_TYPE
{
    SCENE_TYPE_NORMAL,
}

public enum SpecialEffectType
{
    eCustom,
    eAppear,
    eLevelUp,
}

public enum TASK_NPC_ID
{
    /// <summary>
    /// Fixed ids with gaps between them. A member added without a value takes the value before it
    /// plus one, so a member added after ENEMY_TEMP_MAX would be 601.
    /// </summary>
    STARTER_GUIDE = 1,
    FUKUREN = 10,
    HELPER_NPC = 11,
    PORTAL_NEXT = 12,
    FUKUREN_MAX = 60,
    ENEMY_ID_70 = 70,
    ENEMY_ID_500 = 500,
    ENEMY_TEMP_MAX = 600,
}

/// <summary>
/// The step types the server sends, as BTTaskNPC's step list numbers them.
/// </summary>
public enum TaskStepType
{
    /// <summary>
    /// No step is named by the values 5 to 9, 13 to 19 or 24 to 30.
    /// </summary>
    PURE_NPC_IDLE = 0,
    PURE_PLAYER_WALK = 1,
    PURE_PLAYER_IDLE = 2,
    NPC_INSTANCE = 3,
    NPC_DESTROY = 4,
    PURE_PLAYER_GO_TO = 10,
    TASK_SETP_TYPE_WALK_WITH_OUT_CAMERA = 11,
    MAKE_FOUCS = 12,
    NPC_FOLLOW_TO_HELP = 20,
    NPC_SPECIAL_COME_TO_MASTER = 21,
    NPC_SPECIAL_DISAPPEAR = 22,
    NPC_DISAPPEAR_AT_PLACE = 23,
    NPC_TEAM_FOLLOW = 31,
}

public enum eNpcFrom
{
    enTask = 1,
}

public enum eTaskEnemyID
{
    /// <summary>
    /// Positional and alphabetical: enATom01 is 0 and enTomTesla is 54, so inserting a name
    /// renumbers every enemy after it.
    /// </summary>
    enATom01,
    enATom02,
    enATom03,
    enATom04,
    enATom05,
    enATom06,
    enATom07,
    enATom08,
    enATom09,
    enAssassin01,
    enAssassin02,
    enAssassin03,
    enAssassin04,
    enDark01,
    enDark02,
    enDarkAntonius01,
    enDarkAntonius02,
    enDarkNeil,
    enDarkShadow,
    enMidnightMr,
    enPatronusCaptured,
    enProjection01,
    enProjection02,
    enProjection03,
    enRoman01,
    enRoman02,
    enRoman03,
    enRoman04,
    enRoman05,
    enRoman06,
    enRoman07,
    enRoman08,
    enShadowHand01,
    enShadowHand02,
    enShadowHand03,
    enShadowHand04,
    enShadowHand05,
    enShadowHand06,
    enShadowHand07,
    enShadowHand08,
    enShadowHand09,
    enShadowHand10,
    enSlime01,
    enSlime02,
    enSlime03,
    enSlime04,
    enSlime05,
    enSlime06,
    enSlime07,
    enSlime08,
    enTaskBlackAssassin,
    enTaskOfficeGuard,
    enTaskVicePresident,
    enTomMark,
    enTomTesla,
}

public enum eTaskEnemyShowType
{
    enPatronus,
}

public enum eTaskNPCID
{
    enNpcDarkAntonius,
    enNpcDarkShadow,
    enNpcNeil,
}

public enum eTaskNpcResID
{
    enResBloodLordWarod,
    enResDarkDuke,
    enResDarkShadow,
    enResDarkShadowDuke,
    enResEastDefenderTang,
    enResEasternOffcialDefender,
    enResNeoGuardian,
}

/// <summary>
/// Which attention list AttentionGetlist asks for; 0 is the player's own.
/// </summary>
public enum GetAttentionTarget
{
    Self = 0,
}
