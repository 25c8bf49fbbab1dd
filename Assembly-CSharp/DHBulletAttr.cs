/*
 * Holds one bullet entry: its id, name, type, amount and start delay, plus the runtime fields
 * m_started, m_bulletObject and m_attached, which begin as false, null and true.
 */
using DHScripts;

public class DHBulletAttr
{
	public string			m_bulletName;
	public DHBulletType 	m_bulletType;
	public int					m_amount;
	public float				m_startTime;
	public bool					m_started;
	public DHBullet				m_bulletObject;
	public bool					m_attached = true;

	public DHBulletAttr(int id, string name, DHBulletType bulletType = DHBulletType.eStraightFight, int amount = 1, float delay = 0.0f)
	{
		m_bulletId = id;
		m_bulletName = name;
		m_bulletType = bulletType;
		m_amount = amount;
		m_startTime = delay;
		m_started = false;
	}

	//used to add bullets for target component
	public int m_bulletId
	{
		get;
		private set;
	}
}
