/*
 * Holds the settings for one effect in an action: an asset path, start and end times, a bone name,
 * a position and a world flag, all fixed at construction. EffectObject is the only member that can
 * change afterwards.
 */
using UnityEngine;

public class DHActionEffectAttr
{
	private string 			m_effectPath;
	private DHSpecialEffect m_effectObject;
	private float        	m_startTime;
	private float        	m_endTime;
	private string       	m_boneName;
	private Vector3        	m_position;
	private bool         	m_world;

	public DHActionEffectAttr(string effectPath, float startTime, float endTime, string boneName, Vector3 position, bool world = false)
	{
		m_effectPath = effectPath;
		m_startTime = startTime;
		m_endTime = endTime;
		m_boneName = boneName;
		m_position = position;
		m_world = world;
	}

	public string EffectPath{
		get{
			return m_effectPath;
		}
	}

	/// <summary>
	/// Starts null and is the only settable member, so a live effect instance can be attached to
	/// this otherwise read-only description.
	/// </summary>
	public DHSpecialEffect EffectObject{
		get{
			return m_effectObject;
		}
		set{
			m_effectObject = value;
		}
	}

	public float StartTime{
		get{
			return m_startTime;
		}
	}

	public float EndTime{
		get{
			return m_endTime;
		}
	}

	public string BoneName{
		get{
			return m_boneName;
		}
	}

	public Vector3 Position{
		get{
			return m_position;
		}
	}

	public bool World{
		get{
			return m_world;
		}
	}
}
