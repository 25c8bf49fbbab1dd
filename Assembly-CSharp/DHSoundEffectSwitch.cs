/*
 * Keeps the sound-effect flag, its PlayerPrefs entry and the mute state in step with a checkbox,
 * where 0 means on and -1 means off.
 */
using UnityEngine;

public class DHSoundEffectSwitch : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        DHUtils.SetButtonSoundName( gameObject,"click1");
    }

    // Update is called once per frame
    void Update()
    {
    
    }
    void OnActivate(bool active)
    {
        // Each branch acts only on a real change, so repeated calls with the same value write
        // nothing.
        if (!active)
        {
            if (DHAppManager.mStaCanPlaySoundEffect == 0)
            {
                PlayerPrefs.SetInt("SoundEffectSwitch", -1);
                DHAppManager.mStaCanPlaySoundEffect = -1;
                DHSoundEffect.SoundEffectMute(true);
            }
        }
        else
        {
            if (DHAppManager.mStaCanPlaySoundEffect == -1)
            {
                PlayerPrefs.SetInt("SoundEffectSwitch", 0);
                DHAppManager.mStaCanPlaySoundEffect = 0;
                DHSoundEffect.SoundEffectMute(false);
            }
        }
    }
}
