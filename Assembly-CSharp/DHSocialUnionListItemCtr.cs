/*
 * Fills one row of a scrolling guild list from a GuildDetail and opens that guild's page when the
 * row is clicked. setInfo stores the detail and its data index, which IGetDataIndex hands back to
 * the list through IDynamicDraggableItem; a null detail blanks the row and makes clicks do
 * nothing.
 */
using UnityEngine;
using ProtoBuf;
using Cmd;

public class DHSocialUnionListItemCtr : MonoBehaviour, IDynamicDraggableItem
{
	public static DHSocialUnionListItemCtr curUnionListItemCtr;
    #region parameters
    public GameObject buttonApply;
    public UILabel labelOfName;
    public UILabel labelOfMasterName;
    public UILabel labelOfMax;
    public UILabel labelOfRank;
	public int gid;

    private Cmd.GuildDetail currentGuildDetail;

    private int m_DataIndex;
    #endregion
    #region reset
    public static int todayRemain = 1;
    #endregion
    #region unity functions
    void Start()
    {
    }
    #endregion
    /// <summary>
    /// 设置工会列表栏目信息
    /// </summary>
    /// <param name="pInfo">结构体包含信息</param>
    /// <param name="pDataIndex">index坐标</param>
    public void setInfo(Cmd.GuildDetail pInfo, int pDataIndex)
    {
        // Stored even when null, so OnClick and IGetDataIndex reflect the latest data.
        currentGuildDetail = pInfo;
        m_DataIndex = pDataIndex;
        if (pInfo == null)
        {
            this.buttonApply.SetActive(false);
            this.labelOfMax.text = string.Empty;
            this.labelOfMasterName.text = string.Empty;
            this.labelOfName.text = string.Empty;
            this.labelOfRank.text = string.Empty;
        }
        else
        {
            // Rank 0 shows the localized not-on-list text, any other rank its number, e.g. 12
            // shows "12".
            this.labelOfRank.text = pInfo.guildRank == 0 ? Localization.GetValue("RANK_NOT_AT_LIST_2") : pInfo.guildRank + string.Empty;
            this.labelOfName.text = pInfo.guildName;
            gid = pInfo.guildId;
            // The apply label reads active only if this guild id was not applied to before.
            setApplyActive(!DHSocialDataController.instance.checkIfAppliedBefore(gid));
        }
    }
    #region 设置申请按钮状态
    /// <summary>
    /// Because isApplyBlocked is set to true, the button is made unusable and its collider disabled
    /// whatever isActived is; isActived only picks the label text.
    /// </summary>
    public void setApplyActive(bool isActived)
    {
        bool isApplyBlocked = true;
        DHUtils.SetUIImageButtonUsable(buttonApply, isActived && !isApplyBlocked);
        UILabel tLabel = buttonApply.transform.GetComponentInChildren<UILabel>();
        if (tLabel != null)
        {
            tLabel.text = isActived ? Localization.instance.Get("Social_Union_Button_Name_Apply_Active") : Localization.instance.Get("Social_Union_Button_Name_Apply_Disable");
        }
        buttonApply.collider.enabled = isActived && !isApplyBlocked ? true : false;
    }
    #endregion
    #region 申请加入工会按钮被点击
	private void OnApply()
	{
	}
    #endregion
    #region 点击打开工会页面
    /// <summary>
    /// click to other union page 
    /// </summary>
    void OnClick()
    {
        // Rows set with a null detail ignore clicks.
        if(currentGuildDetail == null)
        {
            return;
        }
        DHSocialWindowController.instance.openOtherUnionPageFromUnionList(currentGuildDetail.guildId);
        // 点击声效
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1);
    }
    #endregion
	#region IGetGameObjectFunc implement
	public int IGetDataIndex()
	{
		return m_DataIndex;
	}
	public Transform IGetTran()
	{
		return this.transform;
	}
	public GameObject IGetGameObject()
	{
		return this.gameObject;
	}
	#endregion
}
