/*
 * Shows a window under the battle panel that displays one item's icon and amount from a
 * CommentInfo. ShowCommentsWindow creates it only when the info is non-null, the panel exists, and
 * the current scene is the town. GoComments sends an item-info message and then closes the window.
 * OnClose simply closes it.
 */
using UnityEngine;
using Cmd;

public class DHCommentsWindow : MonoBehaviour
{
    public DHUIBagSlot slot;
	public UILabel numLabel;

    public void OnClose()
    {
        Destroy(this.gameObject);
    }

    public void GoComments()
    {
        ItemInfo info = new ItemInfo();
		// The request is sent with a freshly constructed ItemInfo whose fields are not set here.
		DHMain.App.SendNetworkMsg<Cmd.ItemInfo>(MsgNode.E_CMD.ItemInfo, info);
        DeletComment();
    }

    void DeletComment()
    {
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Shows the comments window.
    /// </summary>
    public static void ShowCommentsWindow(CommentInfo Info)
    {
        // Each failed condition returns silently and nothing is instantiated.
        if (Info == null || DHBattleMainPanel.instance == null || DHMain.currentSceneType != DHSceneType.eTown)
            return;

        GameObject tempGo = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/CommonUI/CommentsWindow"));

        if (tempGo != null)
        {
            tempGo.transform.parent = DHBattleMainPanel.instance.transform;
            tempGo.transform.localPosition = new Vector3(0, 0, -2);
            tempGo.transform.localScale = Vector3.one;
            tempGo.GetComponent<DHCommentsWindow>().SetInfo(Info);
        }
    }
   

    public void SetInfo( CommentInfo info)
    {
        if (info == null)
            return;
        
        SetComment(info.itemInfo);
        numLabel.text = info.itemInfo.amount.ToString();
    }

    public void SetComment(BagItem pInfo)
    {
        if (pInfo == null)
            return;

        slot.CreateIconSetEx(new BagItemEx(pInfo), true);
    }
}
