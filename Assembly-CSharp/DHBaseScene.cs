/*
 * Unity scene component storing an integer scene ID, with empty init and message-handler hooks.
 */
using UnityEngine;

public class DHBaseScene : MonoBehaviour
{
	private int m_sceneId = 0;
	public int SceneId
	{
		get{return m_sceneId;}
		set{m_sceneId = value;}
	}
	
	public virtual void init()
	{
		
	}
	
	public void netMsgDispacher(MsgNode msg)
	{
	}
}
