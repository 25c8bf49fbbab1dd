/*
 * Loads named shift curves from asset bundles into a static cache that all callers share, and
 * answers position queries on them. Lookups create missing entries on demand. Each entry keeps the
 * x and z curves, the point at time 0 and a reference count. deleteCurve lowers that count and
 * drops the entry once it reaches zero. A null or empty name, or a missing bundle file, makes
 * queries return Vector3.zero.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class DHActionShiftManager
{
	private class DHShiftData
	{
		public CurveHolder 	m_curveData;
		public Vector3		m_originalPoint;
		public int			m_refCount;
	}

	private static Dictionary<string, DHShiftData> m_shiftCurves = new Dictionary<string, DHShiftData>();

	public static void createShiftCurve(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return;
		}

		if (!m_shiftCurves.ContainsKey(name))
		{
			//read data here
			AssetBundle assetBundle;

			string strPath;
			// The DHMacro.dataPath folder is tried first and Application.dataPath is the fallback.
			// If neither holds "<name>_shift.assetbundle", nothing is cached.
			strPath = DHMacro.dataPath + "/shiftData/" + name + "_shift.assetbundle";

			if (!File.Exists(strPath))
			{
				strPath = Application.dataPath + "/shiftData/" + name + "_shift.assetbundle";
				if (!File.Exists(strPath))
				{
					return;
				}
			}
			assetBundle = AssetBundle.CreateFromFile(strPath);
			
			DHShiftData shiftData = new DHShiftData();

			// Unload(false) below frees the bundle itself but keeps the loaded CurveHolder, which
			// the cache holds on to.
			if (assetBundle != null)
			{
				// The entry is added only when "ShiftCurve" loads, so a bundle without it leaves
				// the name uncached and it is tried again on the next lookup.
				shiftData.m_curveData = (CurveHolder)assetBundle.Load("ShiftCurve", typeof(CurveHolder));
				if (shiftData.m_curveData != null)
				{
					shiftData.m_refCount = 1;
					float x = shiftData.m_curveData.xCurve.Evaluate(0.0f);
					float z = shiftData.m_curveData.zCurve.Evaluate(0.0f);
					// The origin is the curve value at time 0 with y forced to 0; for example,
					// curve values 2 and -1 give (2, 0, -1).
					shiftData.m_originalPoint = new Vector3(x,0.0f,z);
					m_shiftCurves.Add(name, shiftData);
				}
				//don't unload UnloadAllResource when scene changes using unload function
				assetBundle.Unload(false);
			}
		}
	}

	public static Vector3 getShiftCurveOriginPoint(string name)
	{
		Vector3 point = Vector3.zero;
		if (string.IsNullOrEmpty(name))
		{
			return point;
		}
		
		if (!m_shiftCurves.ContainsKey(name))
		{
			createShiftCurve(name);
		}
		
		if (m_shiftCurves.ContainsKey(name))
		{
			point = m_shiftCurves[name].m_originalPoint;
		}
		
		return point;
	}

	public static Vector3 getShiftCurvePoint(string name, float time)
	{
		Vector3 point = Vector3.zero;
		if (string.IsNullOrEmpty(name))
		{
			return point;
		}
		
		if (!m_shiftCurves.ContainsKey(name))
		{
			createShiftCurve(name);
		}
		
		if (m_shiftCurves.ContainsKey(name))
		{
			CurveHolder holder = m_shiftCurves[name].m_curveData;
			float x = holder.xCurve.Evaluate(time);
			float z = holder.zCurve.Evaluate(time);
			point = new Vector3(x,0.0f,z);
		}
		
		return point;
	}

	public static void deleteCurve(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return;
		}

		if (m_shiftCurves.ContainsKey(name))
		{
			DHShiftData shiftData = m_shiftCurves[name];
			// At zero the CurveHolder is destroyed and the name removed, so a later lookup reloads
			// the curve from disk.
			shiftData.m_refCount--;
			if (shiftData.m_refCount <= 0)
			{
				UnityEngine.Object.Destroy(shiftData.m_curveData);
				shiftData.m_curveData = null;
				m_shiftCurves.Remove(name);
			}
		}
	}
}
