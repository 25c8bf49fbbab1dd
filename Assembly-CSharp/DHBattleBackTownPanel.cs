/*
 * Shows and hides a three-button panel under m_root, reached through static methods that do
 * nothing while no instance exists. Each show rewires the buttons to this object's GoToNext,
 * BackToTown and SelectMap by method name, sets click sounds and labels, and relabels the first
 * button when the next portal is a boss level. Every handler closes the panel first, then enters
 * the next portal or returns to town.
 */
using UnityEngine;

public class DHBattleBackTownPanel : MonoBehaviour
{
    public GameObject m_root;
    public UIImageButton m_button0;
	public UIImageButton m_button1;
	public UIImageButton m_button2;

    private static DHBattleBackTownPanel m_self = null;
    
    void Awake()
    {
        m_self = this;
    }

    void OnDestroy()
    {
        m_self = null;
    }

    public static void ShowBackTownPanel()
	{
        if (m_self != null)
            m_self._ShowBackTownPanel();

    }

    void _ShowBackTownPanel()
    {
        // The message strings must match the method names below; renaming either side silently
        // breaks the button.
        DHUtils.SetUIButtonMessageCB(gameObject, m_button0.gameObject, "GoToNext");
		DHUtils.SetUIButtonMessageCB(gameObject, m_button1.gameObject, "BackToTown");
		DHUtils.SetUIButtonMessageCB(gameObject, m_button2.gameObject, "SelectMap");

		DHUtils.SetButtonSoundName(  m_button0.gameObject, "click1" );	
	    DHUtils.SetButtonSoundName(  m_button1.gameObject, "click1" );
		DHUtils.SetButtonSoundName(  m_button2.gameObject, "click1" );	

		m_button0.text = Localization.GetValue("BACKTOWN_NEXT");
		m_button1.text = Localization.GetValue("BACKTOWN_BACKTOWN");
		m_button2.text = Localization.GetValue("BACKTOWN_SELECT_MAP");

		DHPortal portal = DHPortalManager.getNextScenePortal();
		if (portal != null && portal.Kind == DHScripts.DHPortalKind.ePortalBossLevel)
		{
			m_button0.text = Localization.GetValue("BACKTOWN_BOSS");
		}

        m_root.SetActive(true);
    }

    public static void CloseBackTownPanel()
    {
        if (m_self != null)
            m_self._CloseBackTownPanel();
    }

    void _CloseBackTownPanel()
    {
        m_root.SetActive(false);
    }

    void BackToTown()
    {
        _CloseBackTownPanel();
        DHBackToTown.backToTown();
    }


    void GoToNext()
    {
        _CloseBackTownPanel();
        DHPortal portal = DHPortalManager.getNextScenePortal();
        // When there is no next portal the panel just closes.
        if (portal)
        {
            portal.enterNextScene();
        }
    }

	void SelectMap() 
	{
		_CloseBackTownPanel();
		// The only difference from BackToTown is this flag, raised before the trip starts.
		DHMain.m_willOpenWorldMap = true;
		DHBackToTown.backToTown();
	}

    void OnceAgain()
    {
        _CloseBackTownPanel();
        DHPortal portal = DHPortalManager.getNextScenePortal();
        if (portal)
        {
            portal.enterNextScene();
        }
    }

}
