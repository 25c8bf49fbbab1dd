/*
 * Short-lived message panel. set parents it, resets its scale, places it, fills the label,
 * schedules its destruction after destroyTime seconds and optionally plays a sound. If the object
 * is inactive, it is destroyed at once because a coroutine cannot start on it. Disabling it at any
 * time also destroys it.
 */
using System.Collections;
using UnityEngine;

public class HallWarningPanel : MonoBehaviour
{
	public static GameObject instance;
		
	public UILabel labelOfContent;

	public void set(Transform parentTransform, Vector3 localPos, string contentStr, Color contentColor, float destroyTime, AudioClip sound)
	{
		transform.parent = parentTransform;
		transform.localScale = Vector3.one;
		transform.localPosition = localPos;
		labelOfContent.text = contentStr;

		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(CoroutineToAutoDestroy(gameObject, destroyTime));
		}
		else
		{
			Destroy(gameObject);
		}
		if (sound != null)
		{
			NGUITools.PlaySound(sound);
		}
	}

	IEnumerator CoroutineToAutoDestroy(GameObject go, float time)
	{
		yield return new WaitForSeconds(time);
		// Guards against the object being gone already, for example after OnDisable destroyed it
		// before the wait ended.
		if (go != null)
		{
			Destroy(go);
		}
	}

	void OnDisable()
	{
		Destroy(gameObject);
	}
	
}
