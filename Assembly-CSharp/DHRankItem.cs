/*
 * Fills one row of a ranking list, either for a player (CharacterShow) or for a guild (GuildInfo),
 * by switching widgets on or off and setting their text, sprites and colors. Both setInfo
 * overloads store the row's data index for the IDynamicDraggableItem members, record the rank in
 * bill, and add a UIDragPanelContents to the icon once. A null entry hides the row. The player
 * overload keeps cs so that OnIcon and cid can use it, while the guild overload clears cs.
 * RankKeyByType supplies the localization key prefix for the top-three title sprites.
 */
using UnityEngine;
using Cmd;

public class DHRankItem : MonoBehaviour,IDynamicDraggableItem
{
    public Transform root;
    public UISprite icon;
    public UILabel labelOfUnionName;
    public UILabel labelOfPlayerName;
    public UILabel labelOfPlayerLv;
    public UILabel labelOfPlayerVip;
    public UILabel labelOfValueName;
    public UILabel labelOfNormalRank;
    public UISprite spriteOfRankTop;
    public UISprite spriteOfRankTopTitle;

    /// <summary>
    /// Added lazily at the end of setInfo; the null check keeps a reused row from getting a second
    /// component on each refresh.
    /// </summary>
    private UIDragPanelContents draggableContent;
    
    private int bill;
    
    private CharacterShow cs;
    private GuildInfo guildInfo;

    /// <summary>
    /// Set by every setInfo call and returned by IGetDataIndex.
    /// </summary>
    private int m_DataIndex;


    public int Bill
    {
        get { return bill;}
    }


    void Start()
    {
    
    }

    // Update is called once per frame
    void Update()
    {
    
    }

    /// <summary>
    /// Player row. The value column is chosen from DHRankWindow.Self.curWindowType, whereas the
    /// top-three title key is built from the pType argument.
    /// </summary>
    public void setInfo(CharacterShow pCs, int pBill, DHRankWindow.WindowType pType, int pDataIndex)
    {
        m_DataIndex = pDataIndex;
        if (pCs == null)
        {
            root.gameObject.SetActive(false);
            icon.gameObject.SetActive(false);
            labelOfPlayerName.enabled = false;
            labelOfPlayerLv.enabled = false;
            labelOfValueName.enabled = false;
            labelOfNormalRank.enabled = false;
            spriteOfRankTop.enabled = false;
            spriteOfRankTopTitle.enabled = false;
            labelOfPlayerVip.enabled = false;
            labelOfUnionName.enabled = false;
            bill = 999999999;
        }
        else
        {
            root.gameObject.SetActive(true);
            icon.gameObject.SetActive(true);
            icon.enabled = true;
            labelOfPlayerName.enabled = true;
            labelOfPlayerLv.enabled = true;
            labelOfValueName.enabled = true;
            labelOfNormalRank.enabled = true;
            spriteOfRankTop.enabled = true;
            spriteOfRankTopTitle.enabled = true;
            labelOfPlayerVip.enabled = true;
            // The guild name label stays off for player rows; only the guild overload turns it on.
            labelOfUnionName.enabled = false;
            icon.spriteName = DHUtils.getIconNameByPID(pCs.pid);
            icon.MakePixelPerfect();
            labelOfPlayerName.text =  pCs.name;
            labelOfPlayerLv.text = "Lv." + pCs.p_lv;
            labelOfPlayerVip.text = pCs.vip_lv > 0 ? "VIP" + pCs.vip_lv : "";
            // PK and ATTACK both show attack, MONEY shows mostGold, DEF shows ac, LEVEL shows
            // "Lv." plus the level, and any other type leaves the value empty.
            if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.PK)
            {
                labelOfValueName.text = "" + pCs.attack;
            }
            else if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.ATTACK)
            {
                labelOfValueName.text = "" + pCs.attack;
            }
            else if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.MONEY)
            {
                labelOfValueName.text = "" + pCs.mostGold;
            }
            else if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.DEF)
            {
                labelOfValueName.text = "" + pCs.ac;
            }
            else if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.LEVEL)
            {
                labelOfValueName.text = "Lv." + pCs.p_lv;
            }
            else
            {
                labelOfValueName.text = "";
            }
            // Ranks up to 3, including zero or negative values, use sprites instead of a number:
            // pBill 2 with pType MONEY gives sprite "ranking_pos_2" and a title sprite named by
            // the localized value of "RANK_MONEY_2".
            if (pBill <= 3)
            {
                labelOfNormalRank.enabled = false;
                spriteOfRankTop.spriteName = "ranking_pos_" + pBill;
                spriteOfRankTopTitle.spriteName = Localization.GetValue(RankKeyByType(pType) + pBill);
                spriteOfRankTopTitle.MakePixelPerfect();
            }
            else
            {
                // Below the top three the rank is shown as text: 57 prints "57", while anything
                // above 100, such as 150, prints the localized RANK_NOT_AT_LIST text.
                spriteOfRankTop.enabled = false;
                spriteOfRankTopTitle.enabled = false;
                // On the MONEY list, the row whose cid matches the player's asks the window
                // whether another of the player's characters already appears ahead of this rank;
                // if so, the RANK_MY_OTHERS_IN text replaces the number.
                if (DHRankWindow.Self.curWindowType == DHRankWindow.WindowType.MONEY && pCs.cid == DHMain.playerFunction.cid)
                {
                    if (DHRankWindow.Self.CheckIfMyOtherCharacterBefore(DHRankWindow.WindowType.MONEY, pBill))
                    {
                        labelOfNormalRank.text = Localization.GetValue("RANK_MY_OTHERS_IN");
                    }
                    else
                    {
                        labelOfNormalRank.text = pBill > 100 ? Localization.GetValue("RANK_NOT_AT_LIST") : pBill + "";
                    }
                }
                else
                {
                    labelOfNormalRank.text = pBill > 100 ? Localization.GetValue("RANK_NOT_AT_LIST") : pBill + "";
                }
            }

            bill = pBill;

            // Rows for the player's own character use playerColor and all others use defaultColor;
            // both branches set the colors, so a reused row drops the previous entry's highlight.
            if (pCs.cid == DHMain.playerFunction.cid)
            {
                labelOfPlayerName.color = playerColor;
                labelOfPlayerLv.color = playerColor;
                labelOfNormalRank.color = playerColor;
                labelOfValueName.color = playerColor;
                labelOfNormalRank.color = playerColor;
            }
            else
            {
                labelOfPlayerName.color = defaultColor;
                labelOfPlayerLv.color = defaultColor;
                labelOfNormalRank.color = defaultColor;
                labelOfValueName.color = defaultColor;
                labelOfNormalRank.color = defaultColor;
            }
            cs = pCs;
        }

        if (draggableContent == null)
            draggableContent = icon.gameObject.AddComponent<UIDragPanelContents>();
    }

    /// <summary>
    /// Guild row. The icon and the player name, level and VIP labels are always turned off, and cs
    /// is cleared, so OnIcon does nothing and cid returns -1.
    /// </summary>
    public void setInfo(GuildInfo pGI, int pBill, DHRankWindow.WindowType pType, int pDataIndex)
    {
        m_DataIndex = pDataIndex;
        cs = null;
        guildInfo = pGI;
        icon.enabled = false;
        labelOfPlayerName.enabled = false;
        labelOfPlayerLv.enabled = false;
        labelOfPlayerVip.enabled = false;
        if (pGI == null)
        {
            root.gameObject.SetActive(false);
            icon.gameObject.SetActive(false);
            labelOfValueName.enabled = false;
            labelOfNormalRank.enabled = false;
            spriteOfRankTop.enabled = false;
            spriteOfRankTopTitle.enabled = false;
            labelOfUnionName.enabled = false;
            bill = 999999999;
        }
        else
        {
            root.gameObject.SetActive(true);
            icon.gameObject.SetActive(true);
            labelOfValueName.enabled = true;
            labelOfNormalRank.enabled = true;
            spriteOfRankTop.enabled = true;
            spriteOfRankTopTitle.enabled = true;
            labelOfUnionName.enabled = true;
            labelOfUnionName.text = pGI.guildName;
            // The value column always shows guildPower, whatever the ranking type.
            labelOfValueName.text = "" + pGI.guildPower;
            
            // Same rank display as the player overload: up to 3 uses the ranking_pos_ and
            // localized title sprites, above 100 the RANK_NOT_AT_LIST text, and otherwise the
            // number.
            if (pBill <= 3)
            {
                labelOfNormalRank.enabled = false;
                spriteOfRankTop.spriteName = "ranking_pos_" + pBill;
                spriteOfRankTopTitle.spriteName = Localization.GetValue(RankKeyByType(pType) + pBill);
                spriteOfRankTopTitle.MakePixelPerfect();
            }
            else
            {
                spriteOfRankTop.enabled = false;
                spriteOfRankTopTitle.enabled = false;
                labelOfNormalRank.text = pBill > 100 ? Localization.GetValue("RANK_NOT_AT_LIST") : pBill + "";
            }

            bill = pBill;

            // Highlight only when the player has guild info with a non-empty name and its guildId
            // equals this row's.
            if (DHMain.playerFunction.GuildInfo != null && !string.IsNullOrEmpty(DHMain.playerFunction.GuildInfo.guildName) && DHMain.playerFunction.GuildInfo.guildId == pGI.guildId)
            {
                labelOfPlayerName.color = playerColor;
                labelOfPlayerLv.color = playerColor;
                labelOfNormalRank.color = playerColor;
                labelOfValueName.color = playerColor;
                labelOfNormalRank.color = playerColor;
                labelOfUnionName.color = playerColor;
            }
            else
            {
                labelOfPlayerName.color = defaultColor;
                labelOfPlayerLv.color = defaultColor;
                labelOfNormalRank.color = defaultColor;
                labelOfValueName.color = defaultColor;
                labelOfNormalRank.color = defaultColor;
                labelOfUnionName.color = defaultColor;
            }
            guildInfo = pGI;
        }

        if (draggableContent == null)
            draggableContent = icon.gameObject.AddComponent<UIDragPanelContents>();
    }

    /// <summary>
    /// Opens the social selection for the row's character; it does nothing for guild rows or for
    /// the player's own row.
    /// </summary>
    void OnIcon()
    {
        if (cs != null && cs.cid != DHMain.playerFunction.cid)
            DHSocialWindowController.instance.OpenOtherSocialSelection(cs);
    }

    /// <summary>
    /// Maps a ranking type to a localization key prefix, to which the rank is then appended; any
    /// type other than the five checked falls back to "RANK_LEVEL_".
    /// </summary>
    private string RankKeyByType(DHRankWindow.WindowType pType)
    {
        if (pType == DHRankWindow.WindowType.PK)
        {
            return "RANK_PK_";
        }
        if (pType == DHRankWindow.WindowType.ATTACK)
        {
            return "RANK_ATTACK_";
        }
        if (pType == DHRankWindow.WindowType.MONEY)
        {
            return "RANK_MONEY_";
        }
        if (pType == DHRankWindow.WindowType.DEF)
        {
            return "RANK_DEF_";
        }
        if (pType == DHRankWindow.WindowType.UNION)
        {
            return "RANK_UNION_";
        }

        return "RANK_LEVEL_";
    }

    /// <summary>
    /// Character id of the shown player, or -1 when the row holds no character, as in guild rows.
    /// </summary>
    public long cid
    {
        get { return cs != null ? cs.cid : -1L; }
    }

    private Color playerColor
    {
        get { return DHUtils.PlayerLabelColor; }
    }

    private Color defaultColor
    {
        get { return DHUtils.mStaStdAttrAffixColor; }
    }

    #region IDynamicDraggableItem impletment

    /// <summary>
    /// Returns the data index passed to the latest setInfo call.
    /// </summary>
    public int IGetDataIndex()
    {
        return m_DataIndex;
    }
    public Transform IGetTran()
    {
        return transform;
    }
    public GameObject IGetGameObject()
    {
        return gameObject;
    }
    #endregion

}
