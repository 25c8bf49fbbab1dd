using UnityEngine;
using System.Collections;

/// <summary>
/// Draws the experience bar as m_segments filled sprites laid side by side, each m_width wide; only
/// the foreground is built, from the bag atlas.
/// </summary>
public class DHExpBar : MonoBehaviour
{
    UIAtlas m_atlas;

    bool haveInit = false;

    int m_segments = 1;

    public int m_cellHeight = 2;

    int m_width = 370;

    public int m_cellSpace = 3;

    string m_bgSpriteName = "exp_empty_bar";

    string m_fgSpriteName = "exp_full_bar";

    float m_expValue = 1.0f;

    ArrayList fgArray = new ArrayList();

    /// <summary>
    /// Runs until the bag atlas is available; both Start and the ExpValue setter call it so a value set before Start still has
    /// sprites to fill.
    /// </summary>
    void Init() 
	{
        if (!haveInit) 
		{
            m_atlas = HallWindowMain.m_staBagBgAtlas;
            haveInit = m_atlas != null;
            for (int idx = 0; idx < m_segments; ++idx ) 
			{
                // With no atlas nothing is built and fgArray stays empty; haveInit stays false so a
                // later call builds the sprites once the atlas is loaded.
                if (m_atlas != null) 
				{
                    UISprite bgSprite = null;
                    UIFilledSprite fgSprite = null;

                    if (m_fgSpriteName != null && m_fgSpriteName != string.Empty) 
					{
                        fgSprite = NGUITools.AddWidget<UIFilledSprite>(gameObject);
                        fgSprite.atlas = m_atlas;
                        fgSprite.spriteName = m_fgSpriteName;
                        fgSprite.depth = 2;
                        fgSprite.pivot = UIWidget.Pivot.BottomLeft;
                        fgSprite.fillDirection = UISprite.FillDirection.Horizontal;
                        fgSprite.fillAmount = m_expValue * m_segments - idx;

                        // Each cell is scaled m_cellSpace wider than its step, so neighbours
                        // overlap by that much: 370 + 3 = 373 wide, placed every 370.
                        int xx = m_width + m_cellSpace;
                        fgSprite.transform.localScale = new Vector3(xx, 15, 1);
                        fgSprite.transform.localPosition = new Vector3(idx * m_width, -1, 0f);
                        fgArray.Add(fgSprite);
                    }
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    public float ExpValue 
	{
        get 
		{
            return m_expValue;
        }
        set 
		{
            float val = Mathf.Clamp01(value);
            Init();
            // Setting the same clamped value twice does nothing, so the sprites keep their last
            // fill.
            if (val != m_expValue) 
			{
                m_expValue = val;
                for (int idx = 0; idx < fgArray.Count; ++idx) 
				{
                    // Fill of one segment: with 4 segments and 0.6 exp, segment 1 gets 0.6 * 4 - 1
                    // = 1.4 and segment 3 gets -0.6, left for the sprite to treat as full or
                    // empty.
                    float per = m_expValue * m_segments - idx;
                    UIFilledSprite s = (UIFilledSprite)fgArray[idx];
                    s.fillAmount = per;
                }
            }
        }
    }
}
