/*
 * Holds one bullet's hit state against a target: the dodge, processed and in-range flags, and
 * whether the attack counts (effective from construction).
 */
using UnityEngine;

public class BulletCollision
{
    public DHCharacter m_target;

    public bool m_dodge;

    public bool m_processed;

    public bool m_inRange;

    /// <summary>
    /// 当前攻击 是否有效的
    /// </summary>
    public bool m_effectiveAttack;

    public BulletCollision()
    {
        m_target = null;
        m_dodge = false;
        m_processed = false;
        m_inRange = false;
        //设置有效攻击
        m_effectiveAttack = true;
    }
}
