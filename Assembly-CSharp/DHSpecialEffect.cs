/*
 * Loads an effect prefab from Resources, places it at a target transform or world point, and
 * drives its lifetime with DHMain's timer manager. The constructor picks the prefab path and
 * timing from the effect type. It then creates the object, places it, pauses it and registers it
 * with DHSpecialEffectManager. Activation resumes the effect and schedules EffectTimeout after the
 * duration. A timeout destroys an ordinary effect but only pauses a dontDestroy one, which
 * EffectReset can then replay. m_paused gates Update, EffectPause and EffectResume, and
 * m_willDestroy marks failed or finished effects.
 */
using UnityEngine;
using System.Collections;
using DHScripts;
using System;

public class DHSpecialEffect
{
    /// <summary>
    /// Added to the target transform's position, or used as the world position when there is no
    /// transform.
    /// </summary>
    private Vector3 m_position = Vector3.zero;
    private SpecialEffectType m_type;
    private Transform m_transform;
    /// <summary>
    /// Set when loading fails or destruction begins. Only EffectReset clears it again.
    /// </summary>
    private bool m_willDestroy;

    /// <summary>
    /// Mirrors the x of the prefab's own offset. In the unfollowed placement it also turns the
    /// effect to face 270° instead of 90° and negates the x scale.
    /// </summary>
    private bool m_isReverse;
    private float m_startTime;
    /// <summary>
    /// A timeout is scheduled only when this is above zero. For a custom effect with start 1 and
    /// end 3, the effect starts after 1s and lasts 2s.
    /// </summary>
    private float m_duration;
    private string m_effect;
    private GameObject m_effectObject;
    private Vector3 m_angle = Vector3.zero;
    /// <summary>
    /// Set from the trustee argument. When true the effect is not parented to the transform: it is
    /// placed once, parented under DHMain.m_mainObject when that exists, and Update keeps it on the
    /// transform.
    /// </summary>
    private bool m_isMageged;
    /// <summary>
    /// Only used when following a transform: the effect is detached after placement, so it stays
    /// where it was put.
    /// </summary>
    private bool m_world;
    
    /// <summary>
    /// These three are read from the prefab's authored local pose at creation. Every reposition
    /// starts from them, so repeated resets do not pile up offsets.
    /// </summary>
    private Vector3 m_offset = Vector3.zero;
    private Vector3 m_localScale = Vector3.zero;
    private Vector3 m_localEuler = Vector3.zero;

    /// <summary>
    /// These lists are filled only for dontDestroy effects. For other effects pause and resume just
    /// toggle the object active.
    /// </summary>
    private ArrayList m_psList = new ArrayList();
    private ArrayList m_aniList = new ArrayList();
    private ArrayList m_mrList = new ArrayList();
    private ArrayList m_pfList = new ArrayList();

    private bool m_paused;
    /// <summary>
    /// Keeps the object across scene loads. A timeout then only pauses the effect instead of
    /// destroying it.
    /// </summary>
    private bool m_dontDestroy;

    public DHSpecialEffect(SpecialEffectType type, 
        string effectPath, 
        float startTime, 
        float endTime, 
        Transform transform, 
        Vector3 position,
        bool isReverse,
        Vector3 angle,
        bool trustee,
        bool world,
        bool dontDestroy)
    {
        m_type = type;
        m_transform = transform;
        m_position = position;
        m_isReverse = isReverse;
        m_isMageged = trustee;
        m_angle = angle;
        m_world = world;
        m_dontDestroy = dontDestroy;

        // Any other type leaves m_effect null, so EffectCreate marks the effect for destruction.
        switch (m_type)
        {
            case SpecialEffectType.eLevelUp:
                {
                    m_startTime = 0;
                    m_duration = 4;
                    m_effect = "effect/universally/add/shengji1/shengji2_effect";
                    break;
                }
            case SpecialEffectType.eAppear:
                {
                    m_startTime = 0;
                    m_duration = 2.5f;
                    m_effect = "effect/universally/fuhuo/Fuhuo_effect";
                    break;
                }
            case SpecialEffectType.eCustom:
                {
                    m_effect = effectPath;
                    m_startTime = startTime;
                    // If endTime is not after startTime, no timeout is ever scheduled.
                    m_duration = endTime - startTime;
                    break;
                }
        }

        // Creation runs here, so a new instance is already registered with the manager before the
        // constructor returns.
        EffectCreate();
    }

    public bool WillDestroy
    {
        get
        {
            return m_willDestroy;
        }
    }

    /// <summary>
    /// These overloads discard the instance. It is still reachable through the manager registration
    /// made in EffectCreate.
    /// </summary>
    public static void AddNewSpecialEffect(SpecialEffectType type)
    {
        AddNewSpecialEffect(type,null,Vector3.zero,false);
    }

    public static void AddNewSpecialEffect(SpecialEffectType type, Transform transform)
    {
        AddNewSpecialEffect(type, transform, Vector3.zero, false);
    }

    public static void AddNewSpecialEffect(SpecialEffectType type, Vector3 position)
    {
        AddNewSpecialEffect(type, null, position, false);
    }


    public static void AddNewSpecialEffect(SpecialEffectType type, Transform transform, Vector3 position, bool world=false)
    {
        DHSpecialEffect effect = new DHSpecialEffect(type, null, 0f, 0f, transform, position, false, Vector3.zero, false, world,false);
    }

    public static DHSpecialEffect AddNewSpecialEffectCustom(
        string effectPath,
        float startTime,
        float endTime,
        Transform transform,
        Vector3 position,
        bool isReverse,
        Vector3 angle,
        bool trustee = false,
        bool world = false,
        bool dontDestroy = false)
    {
        // A null or empty path creates nothing and returns null.
        if (string.IsNullOrEmpty(effectPath))
        {
            return null;
        }

        DHSpecialEffect effect = new DHSpecialEffect(SpecialEffectType.eCustom, effectPath, startTime, endTime, transform, position, isReverse, angle, trustee, world, dontDestroy);

        return effect;
    }

    private void PositionReset()
    {
        PositionReset(m_isReverse, m_position);
    }

    /// <summary>
    /// Stores the facing and position, then re-places the effect from the recorded prefab pose. It
    /// does nothing before an object exists.
    /// </summary>
    private void PositionReset(bool isReverse,Vector3 position)
    {
        if (m_effectObject == null)
        {
            return;
        }

        m_isReverse = isReverse;
        m_position = position;

        Vector3 euler = m_localEuler;
        Vector3 offset = m_offset;
        Vector3 scale = m_localScale;
        // This branch follows the transform: the effect is parented to it, unless m_world detaches
        // it.
        if (m_transform != null && !m_isMageged)//跟随角色
        {
            if (m_isReverse)
            {
                offset.x = -offset.x;
            }

            m_effectObject.transform.parent = m_transform;
            m_effectObject.transform.localEulerAngles = euler + m_angle;
			// The world position is set after parenting, so the effect lands at transform position
			// plus m_position plus the possibly mirrored offset.
			m_effectObject.transform.position = m_transform.position + m_position + offset;
			
            m_effectObject.transform.localScale = m_localScale;

            if (m_world)
            {
                m_effectObject.transform.parent = null;
            }
        }
        else
        {
            // A throwaway parent carries the side-facing rotation and the mirrored scale.
            // Reparenting away from it keeps the world transform, so both end up baked into the
            // effect. For example, reversed with lossyScale (2,-1,1), the absolute value gives
            // (2,1,1), then the x is negated to (-2,1,1) at 270°.
            GameObject parent = new GameObject("temp");

            if (m_transform != null)
            {
                scale = m_transform.transform.lossyScale;
            }
            else
            {
                scale = Vector3.one;
            }

            scale.x = Mathf.Abs(scale.x);
            scale.y = Mathf.Abs(scale.y);
            scale.z = Mathf.Abs(scale.z);
            if (m_isReverse)
            {
                parent.transform.localEulerAngles = new Vector3(0f, 270f, 0f);
                scale.x = -scale.x;
                offset.x = -offset.x;
            }
            else
            {
                parent.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            }
            parent.transform.localScale = scale;

            // The local scale and euler are applied under the temporary parent. The later reparent
            // keeps the resulting world pose.
            m_effectObject.transform.parent = parent.transform;
            if (m_transform != null)
            {
                m_effectObject.transform.position = m_transform.position + m_position + offset;
            }
            else
            {
                m_effectObject.transform.position = m_position + offset;
            }

            m_effectObject.transform.localScale = m_localScale;
            m_effectObject.transform.localEulerAngles = euler + m_angle;
            if (m_isMageged && DHMain.m_mainObject != null)
            {
                m_effectObject.transform.parent = DHMain.m_mainObject.transform;
            }
            else
            {
                m_effectObject.transform.parent = null;
            }
            // The temporary parent is destroyed only after the effect has left it.
            UnityEngine.Object.Destroy(parent);
        }

        // A persistent effect left at the root is marked again, since reparenting moves it into a scene.
        if (m_dontDestroy && m_effectObject.transform.parent == null)
        {
            GameObject.DontDestroyOnLoad(m_effectObject);
        }
                  
    }

    /// <summary>
    /// Has no effect once destruction has begun or when there is no object.
    /// </summary>
    public void EffectActive()
    {
        if (m_willDestroy || m_effectObject == null)
        {
            return;
        }

        EffectResume();

        // With zero or negative duration, the effect runs until EffectDestroy is called.
        if (m_duration > 0)
        {
            DHMain.m_timerManager.StartTimer(EffectTimeout, m_duration);
        }
    }

    private void EffectCreate()
    {
        if (string.IsNullOrEmpty(m_effect))
        {
            m_willDestroy = true;
            return;
        }
        UnityEngine.Object srcEffect = null;
        // Below quality level 3, the path with "_low" appended is tried first, and the plain path
        // is the fallback. Failing both marks the effect for destruction.
        if (DHMain.qualityLevel < 3)
        {
            String lowerQualityEffect = String.Format("{0}{1}", m_effect, "_low");
            srcEffect = Resources.Load(lowerQualityEffect);
        }
        if (srcEffect == null)
        {
            srcEffect = Resources.Load(m_effect);
            if (srcEffect == null)
            {
                m_willDestroy = true;
                return;
            }
        }
        GameObject newEffect = (GameObject)UnityEngine.Object.Instantiate(srcEffect);
        if (newEffect == null)
        {
            m_willDestroy = true;
            return;
        }
        m_effectObject = newEffect;
        m_effectObject.SetActive(true);

        // Only persistent effects survive scene loads and cache their components for pause and
        // resume.
        if (m_dontDestroy)
        {
            GameObject.DontDestroyOnLoad(m_effectObject);

            if (m_psList != null)
            {
                m_psList.Clear();
                m_psList.AddRange(m_effectObject.GetComponentsInChildren<ParticleSystem>());
            }
            if (m_aniList != null)
            {
                m_aniList.Clear();
                m_aniList.AddRange(m_effectObject.GetComponentsInChildren<Animation>());
            }
            if (m_mrList != null)
            {
                m_mrList.Clear();
                m_mrList.AddRange(m_effectObject.GetComponentsInChildren<MeshRenderer>());
            }
            if (m_pfList != null)
            {
                m_pfList.Clear();
                m_pfList.AddRange(m_effectObject.GetComponentsInChildren<ParticleFlip>());
            }
        }

        // The pose must be captured before PositionReset, which rebuilds the placement from these
        // values.
        m_localEuler = m_effectObject.transform.localEulerAngles;
        m_offset = m_effectObject.transform.localPosition;
        m_localScale = m_effectObject.transform.localScale;
        PositionReset();

        // The effect starts paused, so both immediate and delayed activation go through
        // EffectResume.
        EffectPause();

		DHSpecialEffectManager.addToManager(this);

        // Persistent effects are not started here. They wait for EffectReset.
        if (!m_dontDestroy)
        {
            if (m_startTime <= 0)
            {
                EffectActive();
            }
            else
            {
                DHMain.m_timerManager.StartTimer(EffectActive, m_startTime);
            }
        }

    }

    private void EffectTimeout()
    {
        EffectDestroy(false);
    }

    /// <summary>
    /// The first call proceeds; later calls do nothing unless force is set. A non-forced persistent
    /// effect is only paused and stays registered with its object kept, ready for EffectReset.
    /// </summary>
    public void EffectDestroy(bool force = false)
    {
        if (!m_willDestroy || force)
        {
            m_willDestroy = true;

            // Pending timers are cancelled so a delayed activation or timeout cannot fire on a
            // finished effect.
            DHMain.m_timerManager.StopTimer(EffectActive);
            DHMain.m_timerManager.StopTimer(EffectTimeout);

            if (m_dontDestroy && !force)
            {
                EffectPause();
            }
            else
            {

                DHSpecialEffectManager.removeFromManager(this);
                if (m_effectObject != null)
                {
                    UnityEngine.Object.Destroy(m_effectObject);
                    m_effectObject = null;
                }
            }
        }
    }

    public bool EffectObjectEmpty()
    {
        return m_effectObject == null;
    }


    /// <summary>
    /// Does nothing while paused. Otherwise, for managed effects, it re-places the object on the
    /// transform's current position with the mirrored offset.
    /// </summary>
    public void Update()
    {
        if (m_paused)
        {
            return;
        }

        if (m_isMageged && m_transform != null && m_effectObject != null)
        {
            Vector3 offset = m_offset;
            if (m_isReverse)
            {
                offset.x = -offset.x;
            }
            m_effectObject.transform.position = m_transform.position + m_position + offset;
        }
    }

    /// <summary>
    /// Each animation is rewound by sampling its clip at the start, then disabled. Particles are
    /// stopped and cleared, the object is deactivated, and timers are cancelled. m_paused makes
    /// repeated calls no-ops.
    /// </summary>
    private void EffectPause()
    {
        if (m_effectObject == null)
        {
            return;
        }

        if (!m_paused)
        {
            m_paused = true;

            foreach (UnityEngine.Animation ani in m_aniList)
            {
                if (ani != null)
                {
                    ani.Stop();
                    if (ani.clip != null)
                    {
                        ani[ani.clip.name].enabled = true;
                        ani[ani.clip.name].weight = 1;
                        ani.Sample();
                        ani[ani.clip.name].enabled = false;
                    }
                }
            }
            foreach (ParticleSystem ps in m_psList)
            {
                if (ps != null)
                {
                    ps.enableEmission = false;
                    ps.Stop();
                    ps.Clear();
                }
            }

            m_effectObject.SetActive(false);

            DHMain.m_timerManager.StopTimer(EffectActive);
            DHMain.m_timerManager.StopTimer(EffectTimeout);
        }
        
    }

    /// <summary>
    /// Reactivates the object first, then pushes the current facing to each ParticleFlip before
    /// restarting animations and particles.
    /// </summary>
    private void EffectResume()
    {
        if (m_effectObject == null)
        {
            return;
        }

        if (m_paused)
        {
            m_paused = false;

            m_effectObject.SetActive(true);

            foreach (ParticleFlip pf in m_pfList)
            {
                if (pf != null)
                {
                    pf.isReverse = m_isReverse;
                }
            }

            foreach (UnityEngine.Animation ani in m_aniList)
            {
                if (ani != null)
                {
                    if (ani.clip != null)
                    {
                        ani[ani.clip.name].enabled = true;
                    }
                    ani.Play();
                }
            }

            foreach (ParticleSystem ps in m_psList)
            {
                if (ps != null)
                {
                    ps.Play();
                    ps.enableEmission = true;
                }
            }
            
        }
    }

    /// <summary>
    /// Replays the effect with a new facing and position. Clearing m_willDestroy lets EffectActive
    /// run again, even after a timeout paused a persistent effect.
    /// </summary>
    public void EffectReset(bool isReverse,Vector3 position)
    {
        if (m_effectObject == null)
        {
            return;
        }

        m_willDestroy = false;

        if (!m_paused)
        {
            EffectPause();
        }

        PositionReset(isReverse, position);

        // This uses the same delayed-start rule as creation: start now when m_startTime is zero or
        // less, otherwise after m_startTime seconds.
        if (m_startTime <= 0)
        {
            EffectActive();
        }
        else
        {
            DHMain.m_timerManager.StartTimer(EffectActive, m_startTime);
        }
    }
}
