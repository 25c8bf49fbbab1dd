/*
 * Keeps another player's character in step with what the server sends. UpdateCharacterShow copies
 * identity, level, team, rank and attack values from a CharacterShow and places the character in
 * town. UpdateCombatAttr applies the fighting values and refreshes the HP bar. The equipment, pet
 * and backup methods pass through to members inherited from DHCharacter. Awake and Update call the
 * inherited Init and Updates.
 */
using System.Collections.Generic;
using UnityEngine;
using DHScripts;
using Cmd;

/// <summary>
/// Another player's character (in town, in a team battle, a PK opponent or the task helper): it
/// shows what the server sends about that player, its look, its equipment and its fighting values.
/// </summary>
public class DHPassiveRole : DHCharacter
{
    public CharacterShow m_catchedShow;
    public CharacterShow m_battleShow;
    public CombatAttr m_combatAttr;
    public int m_damagePK;
    public long m_bloodPKMod;

    public DHPassiveRole()
    {
        camp = DH_CHAR_CAMP.kCampPlayer;
        type = DH_CHAR_TYPE.kTypeOtherPlayer;
    }

    void Awake()
    {
        Init();
    }

    void Update()
    {
        Updates();
    }

    public void UpdateCharacterShow(CharacterShow show, bool inTown, bool enforceUpdateEquip)
    {
        if (show == null)
        {
            return;
        }
        // Keeps the whole message as well as the values copied from it.
        m_catchedShow = show;
        cid = show.cid;
        pid = show.pid;
        characterName = show.name;
        lv = show.p_lv;
        m_teamId = show.teamId;
        VipLv = show.vip_lv;
        RankAC = show.acBilling;
        RankForces = show.attackBilling;
        RankLV = show.lvBilling;
        RankPk = show.currentPkBilling;
        // A zero or negative value, or one equal to the current value, leaves MaxNormalAttack as
        // it is.
        if (show.maxNormalAttack > 0 && show.maxNormalAttack != MaxNormalAttack)
        {
            MaxNormalAttack = show.maxNormalAttack;
        }
        if (inTown && show.pos != null)
        {
            // In town, the server's 2D position maps to world x and z, and the height stays as it
            // is.
            T_transform.position = new Vector3(show.pos.x, T_transform.position.y, show.pos.y);
        }
        ShowOtherInfos();
    }

    public void UpdateCombatAttr(CombatAttr attr)
    {
        if (attr == null)
        {
            return;
        }
        m_combatAttr = attr;
        ApplyCombatAttr(attr);
        UpdateHpUI();
    }

    public void asyncUpdateEquipShow(List<EquipmentShow> equips)
    {
        // This always forces the equipment update.
        UpdateEquipShow(equips, true);
    }

    public void initPetSkill(int skillId, int coolDown)
    {
        DHAction action = findOrCreatePetSkill(skillId);
        if (action != null)
        {
            // If no action is found or created, no cool down is set.
            action.CoolDown = coolDown;
        }
    }

    public void hidePet()
    {
        if (m_follower != null)
        {
            m_follower.SetActive(false);
        }
    }

    public void GetPassiveRoleBakInfo(DHPlayerBakInfo bak)
    {
        GetCharacterBakInfo(bak);
    }

    public void RestorePassiveRoleFromBakInfo(DHPlayerBakInfo bak)
    {
        RestoreCharacterFromBakInfo(bak);
    }
}
