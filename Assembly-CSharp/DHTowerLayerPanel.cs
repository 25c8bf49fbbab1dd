/*
 * Builds the scrolling tower map, adding one background tile and two reward markers for every 20
 * layers of totalLayer, one marker per 10 layers. Init needs DHTowerOfBabelMain.Self and its
 * TowerInfo set. It sizes the draggable panel's clip to the screen minus the title height, lays
 * out the tiles and markers, then starts a coroutine that waits a frame, resets clipping, and
 * after 0.2 s scrolls to the current layer. RefreshLayerInfo recomputes marker statuses with the
 * same rule used at creation, and MoveTo springs the panel so a given layer's row is in view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 20层，与10的倍数关联的一行
/// </summary>
public class DHTowerLayerPanel : MonoBehaviour {
    const float CST_ITEM_OFFSET_X1 = 330;
    const float CST_ITEM_OFFSET_X2 = 155;
    const float CST_ITEM_OFFSET_Y = 37;

    public GameObject m_layerBgTemplete;
    public GameObject m_layerItemTemplete;
	

    private float m_bgHeight;
    /// <summary>
    /// These start from the raw screen size and are replaced in Init by the UI root's screen scale;
    /// Init returns before that if the root has no UIRoot.
    /// </summary>
    private float m_screenWidth = Screen.width;
    private float m_screenHeight = Screen.height;
    private float m_panelHeight = Screen.height;
    private UIDraggablePanel m_dragPanel;
    private float m_startY = 0;
    private List<DHTowerLayer> m_itemList = new List<DHTowerLayer>();

    public void Init()
    {
        UIRoot rootC = DHUIRootSingleton.instance.GetComponent<UIRoot>();
        if (rootC == null)
            return;

        m_dragPanel = GetComponent<UIDraggablePanel>();

        Vector2 screen = DHUIRootSingleton.GetScreenScale();
        m_screenWidth = screen.x;
        m_screenHeight = screen.y;
        transform.localPosition = new Vector3(0, -m_screenHeight * 0.5f, 10);
        m_panelHeight = m_screenHeight - DHTowerOfBabelMain.Self.TitleHeight;
        m_bgHeight = m_layerBgTemplete.transform.localScale.y;


        if (m_dragPanel != null)
        {
            // The clip range holds centre x and y in x and y and size in z and w, so a centre of
            // half the size puts the clip's corner at the panel origin.
            Vector4 clip = m_dragPanel.panel.clipRange;
            clip.w = m_panelHeight;
            clip.z = m_screenWidth;
            clip.x = clip.z * 0.5f;
            clip.y = clip.w * 0.5f;
            m_dragPanel.panel.clipRange = clip;
            // For example, a screen height of 640 and a title of 80 give a panel height of 560,
            // clip.y 280 and m_startY -280 - 40 = -320; MoveTo measures its offsets from this
            // value.
            m_startY = -clip.y - (m_screenHeight - m_panelHeight) * 0.5f;
            m_dragPanel.transform.localPosition = new Vector3(-clip.x, m_startY, 10);
        }

        // Integer division drops any remainder: a totalLayer of 50 gives 2 tiles and markers for
        // layers 10 to 40 only.
        for (int i = 1, max = DHTowerOfBabelMain.Self.TowerInfo.totalLayer / 20; i <= max; i++)
        {
            CreateBg(i);
            // Tile i carries markers 2i-1 and 2i, i.e. layers 20i-10 and 20i.
            CreateLayerItem(transform, i * 2 - 1);
            CreateLayerItem(transform, i * 2);
        }

        StartCoroutine("IEDelayResetClipping");
    }

    IEnumerator IEDelayResetClipping()
    {
        // The drag panel's position and clipping are reset one frame after Init placed the
        // children, and the scroll to the current layer follows 0.2 s later.
        yield return null;
        m_dragPanel.ResetPosition();
        m_dragPanel.repositionClipping = true;
        yield return new WaitForSeconds(0.2f);
        MoveTo(DHTowerOfBabelMain.Self.TowerInfo.currLayer);
    }

    private void CreateBg(int index)
    {
        GameObject robj = (GameObject)GameObject.Instantiate(m_layerBgTemplete);
        UITexture texture = robj.GetComponent<UITexture>();
        if (texture != null)
        {
            robj.transform.parent = transform;
            // Tiles stack upward one tile height apart, centred across the screen width.
            robj.transform.localPosition = new Vector3(m_screenWidth * 0.5f, m_bgHeight * (index - 1), 0);

            Vector3 scale = texture.transform.localScale;
            scale.x = m_screenWidth;
            scale.y = m_bgHeight;
            texture.transform.localScale = scale;
            robj.SetActive(true);
        }
    }

    private void CreateLayerItem(Transform parentT, int index)
    {
        GameObject robj = (GameObject)GameObject.Instantiate(m_layerItemTemplete);
        DHTowerLayer tower = robj.GetComponent<DHTowerLayer>();

        int totalLayer = DHTowerOfBabelMain.Self.TowerInfo.totalLayer;
        int layer = index * 10;
        // currLayer is rounded up to a multiple of 10, with 10 as the minimum: currLayer 23 gives
        // 30, so markers 10 and 20 get status 2, marker 30 gets 1 and higher ones 0; currLayer 0
        // gives 10.
        int curLayer =
            ((DHTowerOfBabelMain.Self.TowerInfo.currLayer + 9) / 10) * 10;
        int status = 0;
        curLayer = Mathf.Max(curLayer, 10);
        // Once currLayer reaches totalLayer, every marker gets status 2.
        if (layer < curLayer || DHTowerOfBabelMain.Self.TowerInfo.currLayer >= totalLayer)
        {
            status = 2; //已领取
        }
        else if (layer == curLayer)
        {
            status = 1; //可领取
        }

        if (tower != null)
        {
            float xOffset = CST_ITEM_OFFSET_X1;
            // Even indices sit on the left at x 155 and odd ones on the right at x 330.
            bool left = index % 2 == 0;
            if (left)
                xOffset = CST_ITEM_OFFSET_X2;
            robj.transform.parent = parentT;
            // Each marker rises half a tile above the previous one: index 1 at y 37, index 2 at
            // half a tile plus 37.
            robj.transform.localPosition = new Vector3(xOffset, m_bgHeight * (index - 1) / 2 + CST_ITEM_OFFSET_Y, -5);
            robj.transform.localScale = Vector3.one;
            tower.SetInfo(index * 10, status, left);
            m_itemList.Add(tower);
            robj.SetActive(true);
        }
    }

    public void RefreshLayerInfo()
    {
        if (DHTowerOfBabelMain.Self == null || DHTowerOfBabelMain.Self.TowerInfo == null)
            return;

        int totalLayer = DHTowerOfBabelMain.Self.TowerInfo.totalLayer;
        for (int i = 0; i < m_itemList.Count; i++)
        {
            // Item i is taken as layer (i+1)*10, matching the order in which CreateLayerItem added
            // markers.
            int layer = (i + 1) * 10;
            int curLayer = ((DHTowerOfBabelMain.Self.TowerInfo.currLayer + 9) / 10) * 10;
            int status = 0;
            curLayer = Mathf.Max(curLayer, 10);

            DHTowerLayer tower = m_itemList[i];
            if (layer < curLayer || DHTowerOfBabelMain.Self.TowerInfo.currLayer >= totalLayer)
            {
                status = 2; //已领取
            }
            else if (layer == curLayer)
            {
                status = 1; //可领取
            }
            if (tower != null)
            {
                tower.SetStatus(status);
            }
        }
    }


    public void MoveTo(int layer, bool ani = false)
    {
        layer = Mathf.Clamp(layer, 1, DHTowerOfBabelMain.Self.TowerInfo.totalLayer);

        // row is the layer rounded up to tens: layer 45 gives row 5, and maxRow is capped at row +
        // 1 and at totalLayer / 10.
        int row = (layer + 9) / 10;
        int maxRow = Mathf.Min(row + 1, DHTowerOfBabelMain.Self.TowerInfo.totalLayer / 10);

        float maxOffset = m_bgHeight * maxRow / 2 - m_panelHeight;
        float minOffset = 0;
        // For example, with a tile height of 400, a panel height of 560 and 100 layers, layer 45
        // gives maxOffset 6*200-560 = 640 and offsetY 37 + 2*200 = 437, which is kept; the panel
        // then moves to m_startY - 437.
        float offsetY = CST_ITEM_OFFSET_Y + (row - 3) * m_bgHeight * 0.5f;
        offsetY = Mathf.Clamp(offsetY, minOffset, maxOffset);
        offsetY = m_startY - offsetY;

        Vector3 newPos = new Vector3(m_dragPanel.transform.localPosition.x, offsetY, m_dragPanel.transform.localPosition.z);
        // A spring strength of 8 animates the scroll, while 1000 makes it nearly instant.
        SpringPanel.Begin(m_dragPanel.gameObject, newPos, ani ? 8 : 1000);

    }
}
