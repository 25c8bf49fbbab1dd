/*
 * Item slot whose observed item is always null and which sets the inherited mCannotReplace flag
 * when it wakes.
 */
using UnityEngine;
using DHScripts;
using System.Runtime.CompilerServices;

public class DHUIBaseItemSlot : DHUIItemSlot
{
	protected override DHBaseItem observedItem
	{
		get
		{
			return null;
		}
	}

	void Awake()
	{
        mCannotReplace = true;
    }
}
