/*
 * Fills one row of a hero battle ranking list with rank text, player name, reward text and a medal
 * sprite for the top three. SetInfo stores the character id that OnCharacter reads when the row is
 * tapped, so the tap can open the social panel for another player.
 */
using System.Collections.Generic;
using UnityEngine;
using Cmd;

public class DHHeroBattleListItem : MonoBehaviour
{
	public UILabel lb_rank;
	public UILabel lb_name;
	public UILabel lb_content;
	public UISprite sp_top;
	
	public long cid = 0;
	
	private void OnCharacter ()
	{
		// Zero means no player was assigned, and the local player's own id is skipped, so only
		// other players open the social selection.
		if (cid != 0 && cid != DHMain.playerFunction.cid)
		{
			CharacterShow cs = new CharacterShow();
			cs.cid = cid;
			DHSocialWindowController.instance.OpenOtherSocialSelection(cs);
			return;
		}
		
	}
	
	
	public void SetInfo (long c, int r, string n, List<BagItem> pItems, HeroBattleReward.RankItem pre = null, bool mlast = false, bool mIsDescPage = false)
	{
		// A rank of -1 hides every label and the medal sprite instead of filling them.
		if (r != -1)
		{
			if (mlast) {
				lb_rank.text = string.Format(Localization.GetValue("HERO_BATTLE_RANK_POS_LAST"), r);
			} else if (!mlast && pre != null && r > 3) {
				lb_rank.text = string.Format(Localization.GetValue("HERO_BATTLE_RANK_POS_IN"), pre.rank + 1, r );
			} else {
				lb_rank.text = r + string.Empty;
			}
			
			cid = c;
			
			// An empty name leaves the label blank on the description page and shows the
			// placeholder text elsewhere.
			lb_name.text = string.IsNullOrEmpty(n) 
				? mIsDescPage ? string.Empty : Localization.GetValue("HERO_BATTLE_RANK_POS_NULL")
				: n;
			
			
			
			lb_content.text = DHUtils.ConverItemsToString(pItems);
			if ( r == 1 ) {
				sp_top.spriteName = "first";
			} else if ( r == 2 ) {
				sp_top.spriteName = "second";
			} else if ( r == 3 ) {
				sp_top.spriteName = "third";
			} else {
				sp_top.enabled = false;
			}
			
			sp_top.MakePixelPerfect();
		} else {
			lb_rank.enabled = false;
			lb_name.enabled = false;
			lb_content.enabled = false;
			sp_top.enabled = false;
		}
		
		// Added on both branches, so even a hidden row passes drags to the scroll panel.
		gameObject.AddComponent<UIDragPanelContents>();
	}
}
