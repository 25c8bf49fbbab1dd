/*
 * Window showing combat power figures, with handlers that lead to other windows. RefreshWindow
 * writes the player's current combat power and the fullCombatPower from the static mCombatPower
 * into two labels. The private handlers destroy this window and then ask
 * DHBattleMainPanel.instance to open the inlay, improvement, skill or attribute-cleaning window.
 * Close only destroys the window, and Goback calls DHUtils.DestroyStrongWindow instead.
 */
using UnityEngine;

public class DeadImproveQueryWindow : MonoBehaviour
{
    public GameObject improveBtn;
    public GameObject closeBtn;
    public GameObject inlayBtn;

    public delegate void OnImprove();
    public OnImprove onImprove = null;

    public delegate void OnInlay();
    public OnInlay onInlay = null;

    public UILabel mCurrentCombatPower;
    public UILabel mCommandCOmbatPower;

    public UILabel playerLvRatio;
    public UILabel skillLvRatio;
    public UILabel playerBagRatio;
    public UILabel equImrpoveRatio;
    public UILabel cleanRatio;
    public UILabel equInRatio;

    public UISlider playerSlider;
    public UISlider skillLvSlider;
    public UISlider playerBagSlider;
    public UISlider equImproveSlider;
    public UISlider cleanSlider;
    public UISlider equInSlider;
    public UISprite playerSprite;

    /// <summary>
    /// Static and shared by every instance. RefreshWindow reads its fullCombatPower, so it must
    /// hold the wanted value before a refresh.
    /// </summary>
    public static Cmd.CombatPowerResponse mCombatPower = new Cmd.CombatPowerResponse();
    // Use this for initialization
    void Awake()
    {
    }	

	// Update is called once per frame
	void Update ()
    {	
	}

    void OnDestroy()
    {
    }

    public  void RefreshWindow()
    {
       // The current value is cast to int before display.
       setCombatPower((int)DHMain.playerFunction.combatPower, mCombatPower.fullCombatPower);
    }

    // 设置战斗力总览
    private void setCombatPower(int currentPower, int commandPower)
    {
        // Either label may be left unassigned; a missing label is skipped.
        if(mCurrentCombatPower != null)
        {
            mCurrentCombatPower.text = currentPower.ToString();
        }
        if (mCommandCOmbatPower != null)
        {
            mCommandCOmbatPower.text = commandPower.ToString();
        }
    }

    private void setPlayerSprite()
    {
        // Pids are mapped in pairs: 11 and 21, 12 and 22, and 13 and 23 each share a sprite. Any
        // other pid gets the same sprite as 13 and 23.
        switch (DHMain.playerFunction.GetPid())
        {
            case 11: case 21: playerSprite.spriteName = "cpOfZhanShi"; break;
            case 12: case 22: playerSprite.spriteName = "cpOfCike"; break;
            case 13: case 23: playerSprite.spriteName = "cpOfFaShi"; break;
            default: playerSprite.spriteName = "cpOfFaShi"; break;

        }

    }

    private void Close()
    {
        Destroy(this.gameObject);
    }

    private void Goback()
    {
        DHUtils.DestroyStrongWindow();        
    }

    private void Inlay()
    {
        // Unity defers Destroy to the end of the frame, so the call below still runs while this
        // object exists.
        Destroy(this.gameObject);
        DHBattleMainPanel.instance.ShowInlayBagWindow();
    }

    private void Improve()
    {
        Destroy(this.gameObject);
        DHBattleMainPanel.instance.ShowImprovementBagWindow();
    }

    private void Skill()
    {
        Destroy(this.gameObject);
        DHBattleMainPanel.instance.ShowSkillWindowReq();
    }

    private void Clean()
    {
        Destroy(this.gameObject);
        DHBattleMainPanel.instance.ShowCleanAttrWindow();
    }
}
