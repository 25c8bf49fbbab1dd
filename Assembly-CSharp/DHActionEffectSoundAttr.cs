/*
 * Groups the effects and sounds tied to one named animation, together with its teardown settings.
 * Create rejects a null or empty animation name, and AddEffect and AddSound ignore nulls.
 * CreateAllEffect rebuilds every effect on the source character's bones and plays the sounds
 * through that character. DestroyAllEffect tears the effects down and stops the sounds. The
 * destroy type and destroy-other flag are only stored and exposed here.
 */
using UnityEngine;
using System.Collections.Generic;

using DHScripts;

public class DHActionEffectSoundAttr
{
    private string m_aniName;
    private bool m_onlyTask;

    private List<DHActionEffectAttr> m_effectList;
    private List<DHSoundEffect> m_soundList;

    //动作播放完毕后销毁特效的类型
    //DHAESDT_INACTIVE 动作结束的时候销毁
    //DHAESDT_NONE 特效播放完毕销毁
    //DHAESDT_ANIM 动作表现的是1动画，1特效的时候，那么特效的销毁和动作动画的播放是关联的，
    //可能这个动画会循环播放，那么特效也会进入循环
    private DHAESDestroyType m_destroyType;
    //动作播放完毕后是否销毁其他没有销毁的特效和音效
    private bool m_destroyOther;

    private DHActionEffectSoundAttr(string aniName, bool onlyTask,
                                   DHAESDestroyType destroyType,
                                   bool destroyOther)
    {
        m_aniName = aniName;
        m_onlyTask = onlyTask;
        m_destroyType = destroyType;
        m_destroyOther = destroyOther;
        m_effectList = new List<DHActionEffectAttr>();
        m_soundList = new List<DHSoundEffect>();
    }

    public static DHActionEffectSoundAttr Create(string aniName, bool onlyTask, DHAESDestroyType destroyType, bool destroyOther)
    {
        if (string.IsNullOrEmpty(aniName))
        {
            return null;
        }

        return new DHActionEffectSoundAttr(
          aniName,
          onlyTask,
          destroyType,
          destroyOther
        );
    }

    public void AddEffect(DHActionEffectAttr effect)
    {
        if (effect != null)
        {
            m_effectList.Add(effect);
        }
    }

    public void AddSound(DHSoundEffect sound)
    {
        if (sound != null)
        {
            m_soundList.Add(sound);
        }
    }

    public string AniName
    {
        get { return m_aniName; }
    }

    public bool OnlyTask
    {
        get { return m_onlyTask; }
    }

    public DHAESDestroyType DestroyType
    {
        get { return m_destroyType; }
    }

    public bool DestroyOther
    {
        get { return m_destroyOther; }
    }

    /// <summary>
    /// Any effect object from an earlier call is destroyed and dropped first, so repeated calls
    /// never stack effects.
    /// </summary>
    public void CreateAllEffect(DHCharacter source)
    {
        //设置特效
        foreach (DHActionEffectAttr item in m_effectList)
        {
            if (item != null)
            {
                if (item.EffectObject != null)
                {
                    item.EffectObject.EffectDestroy(false);
                    item.EffectObject = null;
                }

                // The bone is found on the character's transform, falling back to the root. The x
                // offset is mirrored when the character faces reverse.
                Transform trans = source.transform;
                Transform boneTrans = DHAction.GetBoneByName(trans, item.BoneName);
                if (boneTrans == null)
                {
                    boneTrans = trans;
                }

                Vector3 localPos = item.Position;
                if (source.IsReverse)
                {
                    localPos.x = -localPos.x;
                }

                item.EffectObject = DHSpecialEffect.AddNewSpecialEffectCustom(
                     item.EffectPath,
                     item.StartTime,
                     item.EndTime,
                     boneTrans,
                     localPos,
                     source.IsReverse,
                     Vector3.zero,
                     false,
                     item.World, false);
            }
        }

        //设置声音
        foreach (DHSoundEffect item in m_soundList)
        {
            source.PlaySoundEffect(item);
        }
    }

    /// <summary>
    /// Effect references are cleared after destruction, so a later CreateAllEffect starts fresh.
    /// Sounds are stopped but stay in the list.
    /// </summary>
    public void DestroyAllEffect()
    {
        foreach (DHActionEffectAttr item in m_effectList)
        {
            if (item != null)
            {
                if (item.EffectObject != null)
                {
                    item.EffectObject.EffectDestroy(false);
                    item.EffectObject = null;
                }
            }
        }

        //设置声音
        foreach (DHSoundEffect item in m_soundList)
        {
            if (item != null)
            {
                item.Stop();
            }
        }
    }
}
