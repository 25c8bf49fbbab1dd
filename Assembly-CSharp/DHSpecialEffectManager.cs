/*
 * Holds a static list of special effects that updateEffect drives by calling Update on each
 * non-null entry; adding skips null but allows duplicates, and removal drops one occurrence.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DHScripts;

public class DHSpecialEffectManager {
	
	private static List<DHSpecialEffect> effectList = new List<DHSpecialEffect>();
	
	public static void addToManager( DHSpecialEffect effect ) {
		if( effect == null ) {
			return;
		}
		effectList.Add( effect );
	}
	
	public static void removeFromManager( DHSpecialEffect effect ) {
		if( effectList.Contains( effect ) ) {
			effectList.Remove( effect );
		}
	}
	
	public static void updateEffect() {
		DHSpecialEffect effect = null;
		for( int i = 0; i < effectList.Count; i++ ) {
			effect = effectList[i];
			if( effect != null ) {
				effect.Update();
			}
		}
	}
}
