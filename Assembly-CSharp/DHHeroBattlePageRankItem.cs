/*
 * Shows one of the top-three slots on the hero battle page: a title sprite chosen by position and
 * event level, the player's name, and a 3D avatar built from that player's equipment and parented
 * under this object. Awake caches the UI root so that ResetUIRootFix can set its orthographic size
 * from the avatar's world scale. Tapping the slot opens the social panel for another player or
 * shows a tip for the local player. OnDestroy destroys avatarRoot if it is set.
 */
using UnityEngine;
using Cmd;
public class DHHeroBattlePageRankItem : MonoBehaviour 
{	
	private int mLevel;
	private int mPosition;
	
	public UISprite spriteTitle;
	
	public UILabel labelName;
	
	
	public UITexture mTex;
	
	
	[HideInInspector]
	public GameObject avatarRoot;
	
	public UISprite sp_player_null;
	
	public DHAvatarController avatarController;
	
	private Cmd.CharacterShow characterShow;
	
	
	public static int index = 0;
	
	
	
	#region setUIRootFix
		private UIRoot mRoot;
		void Awake()
		{
			GameObject uiRoot = NGUITools.GetRoot(gameObject); 
        	// If the root has no UIRoot, mRoot stays null and ResetUIRootFix skips the resize.
        	mRoot = uiRoot.GetComponent<UIRoot>();
			
			
		}
		
		#endregion
	
	void Start ()
	{

	}
	void OnDestroy()
	{
		if (avatarRoot != null)
		{
			DestroyImmediate(avatarRoot);
		}
		
		avatarController = null;
	}

	public void SetInfo ( int position, int pLevel,  CharacterShow pCs)
	{
		mPosition = position;
		mLevel = pLevel;
		spriteTitle.spriteName = GetTopTitleName(mPosition, mLevel);
		spriteTitle.MakePixelPerfect();
		// An empty slot shows the placeholder sprite and clears the name and the stored character,
		// so taps do nothing.
		if (pCs == null)
		{
			sp_player_null.enabled = true;
			characterShow = null;
			labelName.text = string.Empty;
			return ;
		}
		
		this.characterShow = pCs;
		
		sp_player_null.enabled = false;
		labelName.text = pCs.name;
		
		
		
		// Copies the equipment list into an array for the avatar constructor.
		Cmd.EquipmentShow[] sill = new Cmd.EquipmentShow[pCs.eqShow.Count];
		
		for (int i = 0; i < pCs.eqShow.Count; i++)
		{	
			sill[i] = pCs.eqShow[i];
		}
		avatarController = new DHAvatarController(sill, pCs.pid, pCs.cid);
		
		if (avatarController.getAvatar() != null)
		{
			avatarController.getAvatar().transform.parent = transform;
			avatarController.getAvatar().transform.localPosition = new Vector3(0f, -133.21f, -200f);
			avatarController.getAvatar().transform.eulerAngles = new Vector3 (0f, 90f, 0f);
			avatarController.getAvatar().transform.localScale = new Vector3 (110f, 110f, 110f);
			
			ResetUIRootFix();
			
			if (avatarController.getAvatar().pet != null)
			{
				// Any pet built with the avatar is destroyed, so only the character appears in the
				// slot.
				DestroyImmediate(avatarController.getAvatar().pet.gameObject);	
			}
		}

	}
	
	/// <summary>
	/// Position is zero-based, e.g. pos 0 at level 2 gives heroBattle_2_1.
	/// </summary>
	public static string GetTopTitleName (int pos, int level)
	{
		return "heroBattle_" + level + "_" + (pos+1);
	}
	private void OnShowCharacter ()
	{
		// Both branches need a built avatar and character data; another player's id opens the
		// social selection, and the local player's own id shows a tip instead.
		if (avatarController != null && avatarController.getAvatar() != null && characterShow != null && characterShow.cid != DHMain.playerFunction.cid)
		{
			DHSocialWindowController.instance.OpenOtherSocialSelection(characterShow);
			return;
		}
		
		if (avatarController != null && avatarController.getAvatar() != null && characterShow != null && characterShow.cid == DHMain.playerFunction.cid)
		{
			DHUtils.CreateFadeOutPopupWindow(string.Format(Localization.GetValue("HERO_BATTLE_RANK_POS_SELF_TIP"), characterShow.name));
		}
	}
	 public void ResetUIRootFix()
    {
        if (avatarController == null || avatarController.getAvatar() == null)
        {
            return;
        }
		// The size is the reciprocal of the avatar's world y scale, e.g. 0.5 gives 2.
		float v = avatarController.getAvatar().transform.lossyScale.y;
        if (mRoot != null)
        {
            mRoot.setOrthographicSize(1f/v);
        }   
    }
}
