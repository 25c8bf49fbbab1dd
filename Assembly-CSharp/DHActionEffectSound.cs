/*
 * Builds the effect and sound setup for one numeric id from a shared XML document and plays it
 * when a character runs a matching animation. The encrypted document is loaded once into a static
 * field. The constructor finds the ActionEffect element with that id and builds one attr for each
 * contiguous action child, filling it from that action's effect and sound children. PlayEffectWith
 * selects the attr whose AniName matches the animation. Before creating that attr's effects, it
 * removes the previous action's effects according to the destroy type. Create returns null for ids
 * that match nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

public class DHActionEffectSound
{
    private int m_id;
    /// <summary>
    /// The attr played last; the next PlayEffectWith call reads its DestroyType to decide whether
    /// its effects are removed.
    /// </summary>
    private DHActionEffectSoundAttr m_currAction;
    private List<DHActionEffectSoundAttr> m_attrList = new List<DHActionEffectSoundAttr>();

    private DHActionEffectSound(int id)
    {
        // The document is shared by every instance and loaded at most once; if decryption returns
        // null it stays null, and each later construction tries the load again.
        if (m_xmlDoc == null)
        {
            string path = DHMacro.dataPath + "/XML/ActionEffectSound.rc2";

            // Falls back to the copy under Application.dataPath when the file is not found under
            // DHMacro.dataPath.
            if (!File.Exists(path))
            {
                path = Application.dataPath + "/XML/ActionEffectSound.rc2";
            }

            string bytes = DHXML.DecryptRC2(path);

            if (bytes != null)
            {
                m_xmlDoc = new TBXML(bytes);
            }
        }

        if (m_xmlDoc != null)
        {
            // The id is compared as text, so id 7 matches "7" but not "07"; only the first
            // matching sibling is used.
            for (TBXML.TBXMLElement e = m_xmlDoc.childElement("ActionEffect", m_xmlDoc.GetRootXMLElement()); e != null; e = e.nextSibling)
            {
                if (id.ToString().Equals(DHXML.GetValueWithString(m_xmlDoc, e, "id")))
                {
                    m_id = id;
                    InitWithXmlElement(e);
                    break;
                }
            }
        }
    }

    static TBXML m_xmlDoc = null;

    public static DHActionEffectSound Create(int id)
    {
        DHActionEffectSound ret = new DHActionEffectSound(id);

        // m_id stays 0 when no element matched, so unknown ids, and also matched ids of 0 or less,
        // yield null.
        if (ret.Id > 0)
        {
            return ret;
        }

        return null;
    }

    public int Id
    {
        get
        {
            return m_id;
        }
    }

    void InitWithXmlElement(TBXML.TBXMLElement xe)
    {
        if (xe == null || m_xmlDoc == null)
        {
            return;
        }

        // The walk stops at the first sibling that is not named action, so only action elements
        // placed together after the first one are read.
        for (TBXML.TBXMLElement ele = m_xmlDoc.childElement("action", xe); ele != null && m_xmlDoc.elementName(ele) == "action"; ele = ele.nextSibling)
        {
            ActionAdd(ele);
        }
    }

    void ActionAdd(TBXML.TBXMLElement xe)
    {
        if (xe == null || m_xmlDoc == null)
        {
            return;
        }

        // If Create returns null, the action and all its effect and sound children are skipped.
        DHActionEffectSoundAttr attr = DHActionEffectSoundAttr.Create(DHXML.GetValueWithString(m_xmlDoc, xe, "aniName"),
            DHXML.GetValueWithBool(m_xmlDoc, xe, "onlyTask"), (DHScripts.DHAESDestroyType)DHXML.GetValueWithInt(m_xmlDoc, xe, "destroyType"), DHXML.GetValueWithBool(m_xmlDoc, xe, "destroyOther"));

        if (attr != null)
        {
            m_attrList.Add(attr);

            // Effects and sounds are read with the same contiguous-sibling rule as actions.
            for (TBXML.TBXMLElement ele = m_xmlDoc.childElement("effect", xe); ele != null && m_xmlDoc.elementName(ele) == "effect"; ele = ele.nextSibling)
            {
                EffectAdd(attr, ele);
            }

            for (TBXML.TBXMLElement ele = m_xmlDoc.childElement("sound", xe); ele != null && m_xmlDoc.elementName(ele) == "sound"; ele = ele.nextSibling)
            {
                SoundAdd(attr, ele);
            }
        }
    }

    void EffectAdd(DHActionEffectSoundAttr newAttr, TBXML.TBXMLElement xe)
    {
        if (newAttr == null || xe == null || m_xmlDoc == null)
        {
            return;
        }

        string path = DHXML.GetValueWithString(m_xmlDoc, xe, "path");

        // Effect elements without a path attribute are ignored.
        if (!string.IsNullOrEmpty(path))
        {
            DHActionEffectAttr eAttr = new DHActionEffectAttr(path,
                DHXML.GetValueWithFloat(m_xmlDoc, xe, "startTime"),
                DHXML.GetValueWithFloat(m_xmlDoc, xe, "endTime"),
                DHXML.GetValueWithString(m_xmlDoc, xe, "boneName"),
                DHXML.GetValueWithVector3(m_xmlDoc, xe, "position"),
                DHXML.GetValueWithBool(m_xmlDoc, xe, "world"));
            newAttr.AddEffect(eAttr);
        }
    }

    void SoundAdd(DHActionEffectSoundAttr newAttr, TBXML.TBXMLElement xe)
    {
        if (newAttr == null || xe == null || m_xmlDoc == null)
        {
            return;
        }

        // The sound element is parsed by DHSoundEffect.Create from the same shared document.
        newAttr.AddSound(DHSoundEffect.Create(m_xmlDoc, xe));
    }

    public void PlayEffectWith(DHCharacter source, string aniName, bool inTask = false)
    {
        if (string.IsNullOrEmpty(aniName) || source == null)
        {
            return;
        }

        // eNextAction effects are removed on any call with valid arguments, even when no action
        // then matches or the match is skipped as task-only.
        if (m_currAction != null && m_currAction.DestroyType == DHScripts.DHAESDestroyType.eNextAction)
        {
            m_currAction.DestroyAllEffect();
        }

        DHActionEffectSoundAttr curr = null;
        // If several actions share an animation name, the first in XML order wins.
        foreach (var item in m_attrList)
        {
            if (string.Equals(aniName, item.AniName))
            {
                curr = item;
                break;
            }
        }

        if (curr == null)
        {
            return;
        }

        // Task-only actions are ignored outside tasks, and m_currAction keeps its old value.
        if (curr.OnlyTask && !inTask)
        {
            return;
        }

        if (m_currAction != null)
        {
            // Effects of an eImmediately action are removed only when the new action sets
            // DestroyOther; otherwise they stay alongside the new ones.
            if (m_currAction.DestroyType == DHScripts.DHAESDestroyType.eImmediately && curr.DestroyOther)
            {
                m_currAction.DestroyAllEffect();
            }

            m_currAction = curr;
        }
        else
        {
            m_currAction = curr;
        }

        m_currAction.CreateAllEffect(source);
    }

    /// <summary>
    /// Destroys effects of every action, not just the current one; m_currAction is left unchanged.
    /// </summary>
    public void DestroyAllEffect()
    {
        foreach (var at in m_attrList)
        {
            at.DestroyAllEffect();
        }
    }
}
