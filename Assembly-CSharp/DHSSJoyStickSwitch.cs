/*
 * Maps a checkbox to the joystick mode: checked stores 0 and unchecked stores -1, in both
 * DHAppManager and PlayerPrefs, and the change is passed to DHJoystick.
 */
using UnityEngine;

public class DHSSJoyStickSwitch : MonoBehaviour 
{
	void Start() 
	{
	}

	void OnActivate( bool active ) 
	{	
		// Each branch acts only on a change from the other value, so repeated events and any mode
		// other than 0 or -1 do nothing.
		if( !active )
		{
			if (DHAppManager.mStaJoyStickMode == 0) 
			{
				PlayerPrefs.SetInt("JoyStickSwitch", -1);
				DHAppManager.mStaJoyStickMode = -1;
				DHJoystick.setJoystickUserMode( true );
			}
		}
		else
		{
			if (DHAppManager.mStaJoyStickMode == -1) 
			{
				PlayerPrefs.SetInt("JoyStickSwitch", 0);
				DHAppManager.mStaJoyStickMode = 0;
				DHJoystick.setJoystickUserMode( false );
			}
		}
	}
}
