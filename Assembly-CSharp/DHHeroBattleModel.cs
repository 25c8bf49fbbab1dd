/*
 * Holds an avatar under this object and renders it through m_showCamera into a 254x338 texture
 * that a UI texture displays; OnDestroy releases that texture.
 */
using UnityEngine;
using Cmd;
public class DHHeroBattleModel : MonoBehaviour {
	public Camera m_showCamera;	
    private RenderTexture m_renderTex;
	public GameObject avatar;
	
	public void CreatePlayer (GameObject go)
	{
		avatar = go;
		avatar.transform.parent = transform;
		// Fixed placement: 200 units down and back, scaled by 200 and turned 110 degrees about the
		// vertical axis.
		avatar.transform.localPosition = new Vector3(0f, -200f, -200f);
		avatar.transform.localScale = Vector3.one * 200f;
		avatar.transform.localEulerAngles = new Vector3(0f, 110f, 0f);
	}
	
	public void ShowCamera (UITexture tex)
	{
        m_renderTex = new RenderTexture(254, 338, 16, RenderTextureFormat.Default, RenderTextureReadWrite.Default);
		if(m_renderTex == null)
		{
			return ;
		}
		
		m_renderTex.Create();
		m_showCamera.targetTexture = m_renderTex;
		tex.mainTexture = m_renderTex;
		
		
		// Resets the aspect so the camera follows the new target's 254:338 ratio.
		m_showCamera.ResetAspect();
	}
	
	void OnDestroy()
	{
		if (m_renderTex != null) {
			m_renderTex.Release();
	        Destroy(m_renderTex);
	        m_renderTex = null;
	    }
	}
}
