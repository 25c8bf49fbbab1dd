/*
 * Represents one entry in a bulletin list. It stores a full title and its content, shows a
 * shortened title and a type icon, and pushes its text into the shared bulletin panel when it is
 * toggled on. The panel is found by its scene name at refresh time.
 */
using UnityEngine;
public class DHBulletTitleWindow : MonoBehaviour
{

    //左侧标题
    public UILabel mTitleLeftLabel;
    //游戏活动
    public GameObject mTitleActivity;
    //系统公告
    public GameObject mTitleSystem;
    //选中状态
    public UICheckbox mTitleStarts;
    //公告面板
    public static GameObject mBulletPane;

    //右侧标题
    public string mTitleRightLabe;
    //右侧正文
    public string mContentRightLabel;


    // Use this for initialization
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
      
    }

    //设置公告信息
    public void SetBulletInfo(string title, string content, int type)
    {
       
        mTitleLeftLabel.text = title;

        mTitleRightLabe = title;

        mContentRightLabel = content;

        // Titles over 7 characters are cut to 7 characters plus "...", e.g. "Weekly Event Notice"
        // becomes "Weekly ...". The untrimmed title is still kept for the panel.
        if (title.Length>7)
        {
            string abc = title.Substring(0,7);
            mTitleLeftLabel.text = abc+"...";
        }


        int mtype = type;
        // Type 0 shows the system icon and 1 shows the activity icon. Any other value activates
        // neither.
        if (mtype==0)
        {
            mTitleSystem.gameObject.SetActive(true);
        }
        if (mtype == 1)
        {
            mTitleActivity.gameObject.SetActive(true);
        }
    }

    //刷新公告内容
    void OnRefreshContent(bool isActive)
    {
        // Only activation does anything; a false toggle leaves the panel as it is.
        if (isActive == true)
        {
            mTitleStarts.isChecked = true;
            
            // Relies on a panel object with exactly this clone name existing in the scene.
            mBulletPane = GameObject.Find("Bulletin_UI Root (2D)(Clone)");
            DHBulletinWindow bulletInfoPane = mBulletPane.GetComponent<DHBulletinWindow>();
            bulletInfoPane.mTitleLabel.text = mTitleRightLabe;

            
            // The panel title is cut to 20 characters with no ellipsis; the content is shown in
            // full.
            if (mTitleRightLabe.Length>20)
            {
                string title = mTitleRightLabe.Substring(0,20);
                bulletInfoPane.mTitleLabel.text = title;
            }
            bulletInfoPane.mContentLabel.text = mContentRightLabel;
            
           
        }
    }
}
