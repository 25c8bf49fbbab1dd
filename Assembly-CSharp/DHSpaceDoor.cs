/*
 * Door that renames its GameObject to m_nextSceneName in Start; enterNextScene loads m_mapScene
 * asynchronously whatever m_nextSceneType holds.
 */
using UnityEngine;
using DHScripts;

public class DHSpaceDoor : MonoBehaviour
{
	
	public	bool		m_ifLoding = false;
	
	public int m_nextSceneType = 0;
	public string m_nextSceneName = "scene1";
    public string m_mapScene = "InstanceMap1";
	
	
	private void Start ()
	{
		name = m_nextSceneName;
	}
	
	
	public void enterNextScene ()
	{
		
		if (m_nextSceneType == 0) {
			
		
		} else if (m_nextSceneType == 1) {
			
		}
        DHMain.App.switchToSceneByAsync(m_mapScene);

	}
	
	private void Update ()
	{
		
	}
	
}
