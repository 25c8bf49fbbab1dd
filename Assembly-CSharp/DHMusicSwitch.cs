/*
 * Maps a toggle's activation to background music. Each change saves a global key, sets the shared
 * flag (0 on, -1 off) and mutes or unmutes. The flag checks make repeated same-state calls do
 * nothing.
 */
using UnityEngine;

public class DHMusicSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {
		DHUtils.SetButtonSoundName(this.gameObject, "click1");
	}
	
	void OnActivate (bool active) {
		if(!active)
		{
			//可以背景音乐
			if(DHAppManager.mStaCanPlayBgMusic == 0)
			{
				PlayerPrefs.SetInt("BgMusicSwitch", -1);
				DHAppManager.mStaCanPlayBgMusic = -1;
				DHSoundEffect.BackgroundMusicMute(true);
			}
		}
		else
		{
			//不可以背景音乐
			if(DHAppManager.mStaCanPlayBgMusic == -1)
			{
				PlayerPrefs.SetInt("BgMusicSwitch", 0);
				DHAppManager.mStaCanPlayBgMusic = 0;
				DHSoundEffect.BackgroundMusicMute(false);
			}
		}
	}

}
