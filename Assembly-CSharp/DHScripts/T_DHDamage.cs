/*
 * Carries one hit's damage amount, an HP value, a hit count and the damage type; the constructor
 * always sets m_playerGave to false.
 */
using UnityEngine;
using DHScripts;

namespace DHScripts
{
    public struct T_DHDamage
    {
        public long m_val;
        public long m_currHp;
        public DH_DAMAGE_TYPE m_type;

        public int m_count;
        public bool m_playerGave;

        public T_DHDamage(long val, long currHp, int count, DH_DAMAGE_TYPE type)
        {
            m_val = val;
            m_currHp = currHp;
            m_type = type;
            m_count = count;
            m_playerGave = false;
        }
    }
}
