/*
 * Obtains a push registration id on Android and reports it to the server. Start reuses an id
 * stored in PlayerPrefs. Without one, it asks the current Android activity to register and polls
 * mRegId every five seconds. RegisterGCMFinished stores a delivered id, and the next poll sends it
 * in a CMD_REGISTER_GCM message.
 */
using UnityEngine;

public class DH_GoogleGCMMgr : MonoBehaviour {
	
	public static  string mRegId = string.Empty;

	void Start () 
	{
		mRegId = PlayerPrefs.GetString("gcmRegisterID");
		if( string.IsNullOrEmpty(mRegId) )
		{
			Debug.Log("DH_GOOGLE_GCM, not register.....");
			RegisterGCM();
			// The first check runs after one second. CancelInvoke inside the check ends this
			// repeat once an id has been sent.
			this.InvokeRepeating( "CheckGCMRegistered", 1, 5 );
		}
		// The object survives scene loads, so polling continues across scene changes.
		DontDestroyOnLoad(gameObject);
	}
	
	private void CheckGCMRegistered()
	{
		if( !string.IsNullOrEmpty(mRegId) )
		{
			this.CancelInvoke();
			Cmd.AppCodeContent msg = new Cmd.AppCodeContent();
			msg.gcmRegisterID = mRegId;
			DHMain.App.SendNetworkMsg<Cmd.AppCodeContent>( MsgNode.E_CMD.CMD_REGISTER_GCM, msg );
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}	
	private static void RegisterGCMOnUiThread()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
        }
        else
        {
	        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
				{
					//调用安卓代码
					jo.Call ("RegisterGCM");
				}
			}
        }
    }

    public static void RegisterGCM()
    {
        // Does nothing in the editor. On a device, the registration call is posted to the Android
        // UI thread through runOnUiThread.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor)
        {
        }
        else
        {
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
					//用UI线程
					jo.Call("runOnUiThread", new AndroidJavaRunnable(DH_GoogleGCMMgr.RegisterGCMOnUiThread));
                }
            }
        }
    }

	private void RegisterGCMFinished( string registerID )
	{
		Debug.Log("push..., register finished, regId=" + registerID);
		mRegId = registerID;
		DHMain.App.SetGcmRegisterID(registerID);
	}

}
