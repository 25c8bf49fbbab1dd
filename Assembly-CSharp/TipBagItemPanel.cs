/*
 * Shows the end-of-fight reward popup: rank, formatted title, reward items and a title sprite,
 * with a light that loops through five frames. ShowHeroBattle reuses Show and then changes the
 * title for hero battle ranks. The guild boss case hides the text and opens a back-to-town window
 * after three seconds.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using Cmd;

public class TipBagItemPanel : MonoBehaviour
{
    public GameObject btnSure;
    public UILabel lblTitle;
    public UILabel lblContent;
    public UILabel lblRank;
    System.Action call;
    public UISprite light;
    public UISprite sp_top_title;

    public RewardItemList listItem;

    float temp = 0;
    int curIndex = 0;

    string[] spriteNames = new string[] { "boss_00000", "boss_00002", "boss_00004", "boss_00006", "boss_00008" };


    public System.Action<GameObject> CloseUI;
    public float speed = 0.1f;
    public UILabel lb_heroContent;

    void Update()
    {
        temp += Time.deltaTime;
        // Each time the elapsed time passes speed (0.1 s by default), the frame index moves
        // through 0 to 4 and wraps back to 0.
        if (temp > speed)
        {
            temp = 0;
            if (curIndex >= 4)
            {
                curIndex = 0;
            }
            else
            {
                curIndex++;
            }
            light.spriteName = spriteNames[curIndex];
        }
    }

    void Awake()
    {
        // The confirm button is bound to CloseWindow, so this popup's close path may also send the
        // player back to town.
        DHUtils.SetUIButtonMessageCB(this.gameObject, btnSure, "CloseWindow");

    }
    public void Show(List<BagItem> items, System.Action callback, string title, string content, int rank)
    {
        // Puts five spaces per rank digit into the title's {0} slot to leave room for the rank
        // label; rank 12 gives ten spaces.
        int size = rank.ToString().Length;

        StringBuilder space = new StringBuilder();
        for (int i = 0; i < size; i++)
        {
            space.Append("     ");
        }        

        this.lblRank.text = rank.ToString();
        lblTitle.text = string.Format(title, space.ToString());

        this.call = callback;
        listItem.GenBossRewardSlots(items);

  

		lb_heroContent.text = string.Empty;
		// The sprite is turned back on here because ShowHeroBattle may turn it off.
		sp_top_title.enabled = true;
		// The guild boss flag is reset after use, so it affects only this one popup.
		if (DHGuildHuntingPanel.IsGuildBoss)
		{
			lblContent.gameObject.SetActive(false);
			sp_top_title.gameObject.SetActive(false);

			DHGuildHuntingPanel.IsGuildBoss = false;
			this.Invoke("DelayGuildShowBackTowm",3);
		}
		else
		{
			lblContent.gameObject.SetActive(true);
			sp_top_title.gameObject.SetActive(true);
			this.lblContent.text = content;
			sp_top_title.spriteName = "hero_mark";
		}
		
     

        sp_top_title.MakePixelPerfect();    
    }

	void DelayGuildShowBackTowm()
	{
		DHUtils.OpenGuildForceTownWindow(Localization.GetValue("GUILD_BOSS_CHALLENGE_BOSS_DEAD"),10);
	}
    public void ShowHeroBattle(List<BagItem> items, System.Action callback, string title, string content, int rank)
    {
        Show(items, callback, title, content, rank);
        // Ranks 1 to 3 get a title sprite chosen by rank - 1 and the current PVP level; lower
        // ranks hide the sprite and show a localized tip with the rank.
        if (rank <= 3)
        {
            sp_top_title.spriteName = DHHeroBattlePageRankItem.GetTopTitleName(rank - 1,DHHeroBattleWindowCtrl.currentPVPLevel);
            sp_top_title.MakePixelPerfect();
        }
        else
        {
            sp_top_title.enabled = false;
            lb_heroContent.text = string.Format(Localization.GetValue("HERO_BATTLE_RESULT_LOSE_TIP"), rank);
        }
    }

    void OnReward()
    {
		
        if (call != null)
        {
            call();
        }
        DHUtils.SetUIImageButtonUsable(btnSure, false);
        
        CloseUI(this.gameObject);
        Destroy(this.gameObject);
    }

    void CloseWindow()
    {
		
		// Closing from any bag window other than the hall also returns the player to town.
		if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
		{
        	DHBackToTown.backToTown();
		}

        if (CloseUI != null)
        {
            CloseUI(this.gameObject);
        }
        Destroy(this.gameObject);

    }

    void OnLevelWasLoaded(int level)
    {
        // Any scene load closes and destroys the popup.
        if (CloseUI != null)
        {
            CloseUI(this.gameObject);
        }

        Destroy(this.gameObject);
    }


}
