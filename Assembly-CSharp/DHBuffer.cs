/*
 * Models one timed status effect on a character, from its display text through its visuals to its
 * expiry. The constructor derives the localized description, effect prefab path, placement and
 * looping from the type. ActiveBuffer attaches the visible parts: an icon for the player only, the
 * effect, an optional extra material and an optional replacement model. For dizzy and sheep it
 * also interrupts attacking or walking. Updates advances the timer, raises WillDestroy after
 * expiry and applies periodic damage through the character. DeActiveBuffer undoes what
 * ActiveBuffer added. Character must be set before activation, since visuals are parented to it; a
 * duration of -1 marks a permanent buff.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Behave.Runtime;
using System.Text.RegularExpressions;
using Cmd;

public class DHBuffer
{
    protected int m_id;

    protected DHScripts.BufferType m_type;

    protected int m_level;

    DHCharacter m_char;

    protected bool m_isFree = true;

    bool m_isBattle = true;

    protected string m_name;

    /// <summary>
    /// Set by Updates once time runs out and never cleared; the buff does not remove itself, it
    /// only reports this through WillDestroy.
    /// </summary>
    bool m_willDestroy = false;

    bool m_isActive = false;

    /// <summary>
    /// Seconds the buff lasts; -1 means permanent (IsForever), and Updates stops ticking for any
    /// value of -1 or below.
    /// </summary>
    float m_duration = 0;

    float m_elapsed = 0;

    /// <summary>
    /// Magnitude of the buff, written into the description text and exposed as EffectValue.
    /// </summary>
    public float m_affect = 0;

    /// <summary>
    /// When true, Updates calls debuffDamege on the character roughly once a second.
    /// </summary>
    public bool m_isDamaged = false;

    /// <summary>
    /// Time collected since the last damage tick; reset to 0 each time damage is applied.
    /// </summary>
    float m_damegeWait = 0;

    /// <summary>
    /// The icon sprite is named after the numeric type value.
    /// </summary>
    protected string m_spriteName = string.Empty;

    DHBufferIcon m_icon = null;

    protected string m_effect;

    GameObject m_effectObject;

    DHScripts.BufferEffectPos m_effectPos = DHScripts.BufferEffectPos.eZero;

    /// <summary>
    /// Looping effects are kept when Duration is reassigned; non-looping ones are recreated so they
    /// replay.
    /// </summary>
    bool m_effectLoop = false;

    string m_materialName;

    Material m_material;

    /// <summary>
    /// Resource path of a model shown in place of the character's meshes while active; set only for
    /// eSheep here.
    /// </summary>
    string m_newModel;

    GameObject m_newGameObject;

    /// <summary>
    /// 显示的属性附加加成 增加效果数值
    /// </summary>
    public string m_property = string.Empty;

    /// <summary>
    /// Bone used to place eHead effects; when null, a height offset is used instead.
    /// </summary>
    Transform m_characterHead;

    public int m_sourceSkill = 0;
    public long m_sourceCid = 0;

    public DHBuffer(DHScripts.BufferType type, float duration, float affect, Transform headBone = null, string pFormatStr = "")
    {
        // The enum value serves as both the localization key and the icon sprite name.
        int configId = (int)type;
        m_type = type;
        m_duration = duration;
        m_characterHead = headBone;
        // Defaults used by any type whose case does not override them.
        m_effect = "effect/add/benison/benison_effect";
        m_effectPos = DHScripts.BufferEffectPos.eZero;
        this.m_affect = affect;
        m_spriteName = configId.ToString();

        // Most types fill the localized template with affect as {0} and duration as {1}; for
        // example affect 20 and duration 30 give 20 and 30 in those slots.
        string tmpString = Localization.Localize(configId.ToString());
        switch (m_type)
        {
            case DHScripts.BufferType.eHpBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;

            case DHScripts.BufferType.eAttackBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;

            case DHScripts.BufferType.eDeffenceBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;

            case DHScripts.BufferType.eSpeedUpBuff:
                m_name = "fast";
                m_effectPos = DHScripts.BufferEffectPos.eZero;
                m_effectLoop = true;
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eCriticalDamegeBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eCriticalProbabilityBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eDodgeProbabilityBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eDoubleExpBuff:
                // These types pass only the duration, so it fills {0} of their template.
                m_property = string.Format(tmpString, duration);
                break;
            case DHScripts.BufferType.eSuperArmor:
                m_name = "bati";
                m_property = string.Format(tmpString, duration);
                break;
            case DHScripts.BufferType.eInvincible:
                m_property = string.Format(tmpString, duration);
                break;
            case DHScripts.BufferType.eDoubleDamegaBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eGoldFindingBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eMagicFindingBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            // Types without a case, and the debuff cases below, leave m_property empty; the
            // position of default among the cases does not change matching.
            default:
                break;

            case DHScripts.BufferType.eMoreExpBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;
            case DHScripts.BufferType.eDoubleProbabilityBuff:
                m_property = string.Format(tmpString, affect, duration);
                break;

            case DHScripts.BufferType.eStrengthBuff://力量
            case DHScripts.BufferType.eIntelligenceBuff://智力
            case DHScripts.BufferType.eAgilityBuff://敏捷
            case DHScripts.BufferType.ePhisicalBuff://体力
                m_property = string.Format(tmpString, affect, duration);
                break;
            // Guild buffs use the combined text built by createGuildBuff instead of the localized
            // template.
            case DHScripts.BufferType.eGuildBuff1://军团福利1
            case DHScripts.BufferType.eGuildBuff2://军团福利2
            case DHScripts.BufferType.eGuildBuff3://军团福利3
            case DHScripts.BufferType.eGuildBuff4://军团福利4
            case DHScripts.BufferType.eGuildBuff5://军团福利5
                m_property = pFormatStr;
                break;
            // Debuffs swap in their own effect prefab and placement, and loop the effect for the
            // buff's lifetime.
            case DHScripts.BufferType.eSlowDown:
                m_name = "dizzy";
                m_effect = "effect/universally/debuff/jiansu/jiansu_effect";
                m_effectPos = DHScripts.BufferEffectPos.eFoot;
                m_effectLoop = true;
                break;
            // Sheep also sets a replacement model, which ActiveBuffer shows while hiding the
            // character's meshes.
            case DHScripts.BufferType.eSheep:
                m_name = "sheep";
                m_effect = "effect/wizzard/morph/morph_effect";
                m_effectPos = DHScripts.BufferEffectPos.eCenter;
                m_effectLoop = true;
                m_newModel = "effect/wizzard/morph/yang_effect";
                break;
            case DHScripts.BufferType.eDizzy:
                m_name = "dizzy";
                m_effect = "effect/universally/debuff/yun/yun_effect";
                m_effectPos = DHScripts.BufferEffectPos.eHead;
                m_effectLoop = true;
                break;
            case DHScripts.BufferType.ePoisoned:
                m_name = "poisoned";
                m_effect = "effect/universally/debuff/poison/poison_effect";
                m_effectPos = DHScripts.BufferEffectPos.eHead;
                m_effectLoop = true;
                break;
            // eFrozen keeps the defaults: the default effect at eZero, not looping.
            case DHScripts.BufferType.eFrozen:
                break;
        }
    }

    /// <summary>
    /// Accepts only type values in the half-open ranges [81000001, 81000025) and [82000001,
    /// 82000009); for example 81000025 returns null.
    /// </summary>
    public static DHBuffer create(DHScripts.BufferType type, float duration, float affect, Transform headBone = null)
    {
        int configId = (int)type;
        if ((configId >= 81000001 && configId < (81000025)) || (configId >= 82000001 && configId < (82000009)))
        {
            return new DHBuffer(type, duration, affect, headBone);
        }
        else
        {
            return null;
        }
    }

    public static DHBuffer createGuildBuff(List<BuffState> pStates, int guildBilling)
    {
        if (pStates != null && pStates.Count > 0)
        {
            // Picks the tier from guildBilling: 0–1 gives eGuildBuff5, 2 gives eGuildBuff4, 3
            // gives eGuildBuff3, 4–10 gives eGuildBuff2 and 11–50 gives eGuildBuff1; negatives and
            // values above 50 also stay eGuildBuff5.
            DHScripts.BufferType tTempPlace = DHScripts.BufferType.eGuildBuff5;
            if(guildBilling >= 0 && guildBilling <= 1)
            {
            }
            else if(guildBilling > 1 && guildBilling <= 2)
            {
                //2
                tTempPlace = DHScripts.BufferType.eGuildBuff4;
            }
            else if (guildBilling > 2 && guildBilling <= 3)
            {
                //3
                tTempPlace = DHScripts.BufferType.eGuildBuff3;
            }
            else if (guildBilling > 3 && guildBilling <= 10)
            {
                //4-10
                tTempPlace = DHScripts.BufferType.eGuildBuff2;
            }
            else if (guildBilling > 10 && guildBilling <= 50)
            {
                //11-50
                tTempPlace = DHScripts.BufferType.eGuildBuff1;
            }

            string tFormatString = string.Empty;
            for (int i = 0; i < pStates.Count; i++)
            {
                // A temporary, never-activated buff per state, built only to reuse the
                // constructor's formatted description with showNum as the affect.
                DHBuffer tTempBuff = new DHBuffer((DHScripts.BufferType)pStates[i].id, -1, pStates[i].showNum);
                // The description is split by the localized separator treated as a
                // case-insensitive regex, and only the text before it is kept; states described
                // "A<sep>x" and "B<sep>y" give "A,B", with no comma after the last.
                string[] buffString = System.Text.RegularExpressions.Regex.Split(tTempBuff.m_property, Localization.GetValue("BUFF_SPLIT_CHAR"), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (buffString != null && buffString.Length > 0)
                {
                    tFormatString += buffString[0] + (i == (pStates.Count - 1) ? string.Empty : ",");
                }
            }

            // The result is a permanent (-1) buff of the chosen tier whose description is the
            // combined text.
            return new DHBuffer(tTempPlace, -1, -1, null, tFormatString);
        }

        // A null or empty state list produces no buff.
        return null;
    }

    public int Id
    {
        get
        {
            return m_id;
        }
    }

    public DHScripts.BufferType Type
    {
        get
        {
            return m_type;
        }
    }

    public float EffectValue
    {
        get
        {
            return m_affect;
        }
    }

    public int Level
    {
        get
        {
            return m_level;
        }
    }

    public bool IsActive
    {
        get
        {
            return m_isActive;
        }
    }

    public float Duration
    {
        get
        {
            return m_duration;
        }

        // Reassigning restarts the timer and the icon's progress from zero.
        set
        {
            m_duration = value;
            m_elapsed = 0;
            if (m_icon != null)
            {
                m_icon.Duration = m_duration;
            }
            // CreateEffectObject parents to the character, so Character must already be set when a
            // non-looping effect is recreated here.
            if (!m_effectLoop && m_effect != null && m_effect != string.Empty)
            {
                if (m_effectObject != null)
                {
                    GameObject.Destroy(m_effectObject.gameObject);
                }
                CreateEffectObject();
            }
        }
    }

    public float LeftTime
    {
        get
        {
            // Clamped at zero; a permanent buff gives -1 - 0, which is reported as 0.
            float ret = m_duration - m_elapsed;
            ret = ret < 0 ? 0 : ret;
            return ret;
        }
    }

    public bool WillDestroy
    {
        get
        {
            return m_willDestroy;
        }
    }

    public DHBufferIcon Icon
    {
        get
        {
            return m_icon;
        }
    }

    public bool IsFree
    {
        get
        {
            return m_isFree;
        }
    }

    public bool IsBattle
    {
        get
        {
            return m_isBattle;
        }
    }

    public bool IsForever
    {
        get
        {
            // Only exactly -1 counts as permanent here, while Updates skips any value of -1 or
            // below.
            return m_duration == -1;
        }
    }

    public DHCharacter Character
    {
        get
        {
            return m_char;
        }

        set
        {
            m_char = value;
        }
    }

    public GameObject NewGameObject
    {
        get
        {
            return m_newGameObject;
        }
    }

    /// <summary>
    /// Loads and instantiates the effect prefab under the character and places it by m_effectPos;
    /// nothing happens if the resource is missing.
    /// </summary>
    void CreateEffectObject()
    {
        UnityEngine.Object pkObj = Resources.Load(m_effect);
        if (pkObj == null)
        {
            return;
        }

        GameObject effectObject = (GameObject)GameObject.Instantiate(pkObj);

        if(effectObject == null)
        {
            return;
        }

        // The prefab's local position and scale are saved first because assigning a parent keeps
        // world placement; scale is restored right away and position at the end with the offset.
        Vector3 vectorLocalPosition = effectObject.transform.localPosition;
        Vector3 offset = Vector3.zero;
        Vector3 vectorLocalScale = effectObject.transform.localScale;

        effectObject.transform.parent = m_char.transform;
        effectObject.transform.localScale = vectorLocalScale;

        switch (m_effectPos)
        {
            // With a head bone, the effect goes 0.2 units above the bone in world space, and that
            // local position becomes the offset added to the prefab's own local position.
            case DHScripts.BufferEffectPos.eHead:
                if (m_characterHead != null)
                {
                    effectObject.transform.parent = m_characterHead;
                    effectObject.transform.position = m_characterHead.position + new Vector3(0, 0.2f, 0);
                    offset = effectObject.transform.localPosition;
                }
                else
                {
                    // Without a head bone, the offset is the controller height plus 0.6, for
                    // example 1.8 gives 2.4; with no controller it is 2.5.
                    if (m_char.Controller != null)
                    {
                        offset = new Vector3(0, m_char.Controller.height + 0.6f, 0);
                    }
                    else
                    {
                        offset = new Vector3(0, 2.5f, 0);
                    }
                }

                break;
            case DHScripts.BufferEffectPos.eFoot:
                offset = Vector3.zero;
                break;
            // Centered on the controller's center, or one unit up when there is no controller.
            case DHScripts.BufferEffectPos.eCenter:
                if (m_char.Controller != null)
                {
                    offset = m_char.Controller.center;
                }
                else
                {
                    offset = new Vector3(0, 1, 0);
                }
                break;
            case DHScripts.BufferEffectPos.eZero:
                offset = Vector3.zero;
                break;
            default:
                break;
        }

        // Final local position is the prefab's own local position plus the chosen offset.
        effectObject.transform.localPosition = vectorLocalPosition + offset;

        // Kept so DeActiveBuffer and the Duration setter can destroy it; a previous object
        // referenced here is overwritten.
        m_effectObject = effectObject;
    }

    public void ActiveBuffer()
    {
        // Only the player's character gets an icon, added to the player's buffer panel and timed
        // with this buff's duration.
        if (m_char != null && m_char == DHMain.playerFunction)
        {
            //添加Buffer图标
            m_icon = null;
            if (m_spriteName != null && m_spriteName != string.Empty)
            {
                GameObject baseNode = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/ui/other/bufferIcon"));
                if (baseNode != null)
                {
                    DHBufferIcon bufferIcon = baseNode.GetComponent<DHBufferIcon>();
                    bufferIcon.Duration = m_duration;
                    bufferIcon.m_background.spriteName = m_spriteName;
                    DHMain.playerFunction.AddToBufferPanel(bufferIcon);
                    m_icon = bufferIcon;
                }
            }
        }

        // Visuals are built only on the first activation; calling again on an active buff only
        // redoes the icon and the interrupts below.
        if (!m_isActive)
        {
            if (m_char != null)
            {
                if (m_effect != null && m_effect != string.Empty)
                {
                    CreateEffectObject();
                }

                // The renderers are collected once and reused for the material and
                // replacement-model steps.
                SkinnedMeshRenderer[] meshs = m_char.GetComponentsInChildren<SkinnedMeshRenderer>();
                if (m_materialName != null && m_materialName != string.Empty)
                {
                    UnityEngine.Object pkObject = Resources.Load(m_materialName);
                    Material materialObject = pkObject as Material;
                    if (materialObject != null)
                    {
                        foreach (SkinnedMeshRenderer item in meshs)
                        {
                            if (item != null)
                            {
                                // The material is appended as an extra slot; a renderer with 2
                                // materials ends with 3, the new one last, which DeActiveBuffer
                                // relies on to remove it.
                                Material[] materials = new Material[item.materials.Length + 1];
                                for (int i = 0; i < item.materials.Length; i++)
                                {
                                    materials.SetValue(item.materials[i], i);
                                }
                                materials.SetValue(materialObject, item.materials.Length);
                                item.materials = materials;
                            }
                        }

                        m_material = materialObject;
                    }
                }

                // The replacement model hides every skinned mesh and equipment effect of the
                // character, then stands in for them.
                if (m_newModel != null && m_newModel != string.Empty)
                {
                    foreach (SkinnedMeshRenderer item in meshs)
                    {
                        if (item != null)
                        {
                            item.enabled = false;
                        }
                    }

                    m_char.hideAllEquipmentEffect();

                    GameObject effectObject = (GameObject)GameObject.Instantiate(Resources.Load(m_newModel));
                    if (effectObject != null)
                    {
                        Vector3 vectorLocalPosition = effectObject.transform.localPosition;
                        Vector3 vectorLocalScale = effectObject.transform.localScale;

                        // Reparenting keeps world placement, so the prefab's local position and
                        // scale are restored after it.
                        effectObject.transform.parent = m_char.transform;
                        effectObject.transform.localPosition = vectorLocalPosition;
                        effectObject.transform.localScale = vectorLocalScale;

                        m_newGameObject = effectObject;

                        //modeler方向不一致做处理
                        if (m_char.IsReverse)
                        {
                            effectObject.transform.eulerAngles = m_char.m_leftTransform;
                        }
                        else
                        {
                            effectObject.transform.eulerAngles = m_char.m_rightTransform;
                        }
                    }
                }
            }
        }

        switch (m_type)
        {
            case DHScripts.BufferType.ePoisoned:
                if (!m_isActive)
                {
                }
                break;
            // Dizzy and sheep interrupt the character: an attack is stopped and then idled,
            // walking is idled, and other states are left alone.
            case DHScripts.BufferType.eDizzy:
                if (m_char != null)
                {
                    if (m_char.state == DHScripts.DH_CHAR_STATE.kStateAttack)
                    {
                        m_char.StopCurrAction(true);
                        m_char.letRoleIdle();
                    }
                    else if (m_char.state == DHScripts.DH_CHAR_STATE.kStateWalk)
                    {
                        m_char.letRoleIdle();
                    }
                }
                break;
            case DHScripts.BufferType.eSheep:
                if (m_char != null)
                {
                    if (m_char.state == DHScripts.DH_CHAR_STATE.kStateAttack)
                    {
                        m_char.StopCurrAction(true);
                        m_char.letRoleIdle();
                    }
                    else if (m_char.state == DHScripts.DH_CHAR_STATE.kStateWalk)
                    {
                        m_char.letRoleIdle();
                    }
                }

                break;
        }

        // Set last, so the first-activation check above sees the state from before this call.
        m_isActive = true;
    }

    public void DeActiveBuffer()
    {
        // A buff that is not active is left untouched, so a second call does nothing.
        if (!m_isActive)
        {
            return;
        }

        m_isActive = false;

        // The icon and effect objects are destroyed, but their references are not cleared.
        if (m_icon != null)
        {
            GameObject.Destroy(m_icon.gameObject);
        }

        if (m_effectObject != null)
        {
            GameObject.Destroy(m_effectObject.gameObject);
        }

        if (m_char != null)
        {
            SkinnedMeshRenderer[] allSMR = m_char.GetComponentsInChildren<SkinnedMeshRenderer>();

            if (m_material != null)
            {
                foreach (SkinnedMeshRenderer item in allSMR)
                {
                    if (item != null)
                    {
                        // Drops the last material slot of each renderer, the one ActiveBuffer
                        // appended; 3 materials become the first 2.
                        Material[] materials = new Material[item.materials.Length - 1];
                        for (int i = 0; i < item.materials.Length - 1; i++)
                        {
                            materials.SetValue(item.materials[i], i);
                        }
                        item.materials = materials;
                    }
                }
                m_material = null;
            }

            // Removing the replacement model re-enables the meshes and equipment effects it hid.
            if (m_newGameObject != null)
            {
                GameObject.Destroy(m_newGameObject);
                foreach (SkinnedMeshRenderer item in allSMR)
                {
                    if (item != null)
                    {
                        item.enabled = true;
                    }
                }

                m_char.showAllEquipmentEffect();
            }
        }

        switch (m_type)
        {
            // Poison clean-up turns the blood display back on and resets the bar color to white.
            case DHScripts.BufferType.ePoisoned:
                if (m_char != null)
                {
                    m_char.BloodEnable = true;

                    if (m_char.BloodBar != null)
                    {
                        UIFilledSprite bar = m_char.BloodBar.GetComponentInChildren<UIFilledSprite>();
                        if (bar != null)
                        {
                            bar.color = Color.white;
                        }
                    }
                }
                break;
            // Dizzy and sheep leave the character idle once they end.
            case DHScripts.BufferType.eDizzy:
                if (m_char != null)
                {
                    m_char.letRoleIdle();
                }
                break;
            case DHScripts.BufferType.eSheep:
                if (m_char != null)
                {
                    m_char.letRoleIdle();
                }

                break;
        }
    }

    public void Updates()
    {
        // Permanent buffs never age, never flag destruction and never apply periodic damage, since
        // the damage tick comes after this return.
        if (m_duration <= -1)
        {
            return;
        }

        m_elapsed += Time.deltaTime;

        if (m_icon != null)
        {
            m_icon.Updates();
        }

        // Strictly greater, so with duration 5 the flag is raised on the first frame where more
        // than 5 seconds have passed.
        if (m_elapsed > m_duration)
        {
            m_willDestroy = true;
        }

        // The frame that applies damage adds no time, so at 60 frames per second the wait passes 1
        // after 61 frames and damage lands on the 62nd.
        if (m_isDamaged && m_char != null)
        {
            if (m_damegeWait > 1)
            {
                m_char.debuffDamege(this);
                m_damegeWait = 0;
            }
            else
            {
                m_damegeWait += Time.deltaTime;
            }
        }
    }
}
