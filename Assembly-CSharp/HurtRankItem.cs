/*
 * Fills one row of the damage ranking with name, rank, damage, damage share and reward text, and
 * shows a medal sprite for the top three. It keeps the row's player data so that clicking the row
 * can open the social menu for that player.
 */
using UnityEngine;

public class HurtRankItem : MonoBehaviour 
{
    public UILabel lblRank;
    public UISprite rankSprite;
    public UILabel lblName;
    public UILabel lblHurt;
    public UILabel lblHurtRate;
    public UILabel lblReward;
    private Cmd.CharacterShow curcs;
    private Vector3 rankRatherPos = new Vector3(26, 0, 0);
    private Vector3 rankPos = new Vector3(36, 0, 0);



    public void SetNameRankValue(string rname, string rrank, string rhurt, string rhurtrate, string rreward, Cmd.CharacterShow cs)
    {
        this.curcs = cs;
        // rrank must parse as an integer. Ranks above 3 hide the medal sprite, and 1, 2 and 3 each
        // pick their own sprite.
        if (int.Parse(rrank) > 3)
        {
            this.rankSprite.gameObject.SetActive(false);
            this.lblRank.transform.localPosition = rankPos;
        }
        else
        {
            this.rankSprite.gameObject.SetActive(true);
            this.lblRank.transform.localPosition = rankPos;
            if (rrank == "1")
            {
                this.rankSprite.spriteName = "first";
            }
            else if (rrank == "2")
            {
                this.rankSprite.spriteName = "second";
            }
            else if (rrank == "3")
            {
                this.rankSprite.spriteName = "third";
            }
        }

        // An empty name is shown as a localized placeholder.
        this.lblName.text = (rname == string.Empty ? Localization.GetValue("WORLDBOSS_ACTIVITY_WU") : rname);
        this.lblRank.text = rrank;
        this.lblHurt.text = rhurt;
        this.lblHurtRate.text = rhurtrate;
        this.lblReward.text = rreward;
    }

    private void OnClickItem()
    {
		// Opens the social menu only for another real player: the cid must be nonzero and differ
		// from the local player's.
		if (curcs != null && curcs.cid != DHMain.playerFunction.cid && curcs.cid != 0)
        {
            DHSocialWindowController.instance.OpenOtherSocialSelection(curcs);
        }
    }

    void OnDisable()
    {
    }
}
