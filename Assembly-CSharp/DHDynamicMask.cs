/*
 * Paints a 128 by 128 mask texture for the material's _Mask slot from a rectangle given in screen
 * fractions: texels inside it get maskColorWhite and the rest get maskColorBlack. The rectangle is
 * set directly, derived from a world position through the parent UI camera, or repainted from
 * maskRect on the next frame when isReset is raised.
 */
using UnityEngine;

/// <summary>
/// 动态蒙版父类(现有一级子类DHDynamicWidgetMask)
/// override SetPixel方法，提供自己的mask贴图传入
/// 由于动态贴图较大耗性能，故使用静态贴图动态切换的优化方式
/// </summary>
public class DHDynamicMask : MonoBehaviour {

    /// <summary>
    /// 这里限定为固定值128
    /// </summary>
    public const int _maxPixelCount = 128;
    /// <summary>
    /// Mask 图的贴图
    /// </summary>
    public Texture2D m_texture;
    /// <summary>
    /// 把Texture，and/or颜色 赋值给的Material
    /// </summary>
    public Material mMaterial;
    /// <summary>
    /// mask区域占屏比
    /// </summary>
    public Rect maskRect;
    /// <summary>
    /// mask区域外颜色
    /// </summary>
    public Color maskColorBlack;
    /// <summary>
    /// mask区域内颜色
    /// </summary>
    public Color maskColorWhite;

    public bool isReset;

    private Camera m_camera;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Cleared after repainting so each request rewrites the texture only once.
        if (isReset)
        {
            setPixelByRect(maskRect);
            isReset = false;
        }

    }

    public Texture2D texture
    {
        get
        {
            // Created on first use and bound to the material at that moment, so repaints land in
            // the texture the material samples.
            if (m_texture == null)
            {
                m_texture = new Texture2D(_maxPixelCount, _maxPixelCount);
                mMaterial.SetTexture("_Mask", m_texture);
            }
            return m_texture;
        }
    }

    public Camera cachedCamera
    {
        get
        {
            if (m_camera == null)
            {
                m_camera = NGUITools.FindInParents<UICamera>(gameObject).cachedCamera;
            }
            return m_camera;
        }
    }

    /// <summary>
    /// 直接设置maskRect内容
    /// </summary>
    /// <param name="pRect">QTE动态蒙版使用的值就是压根没对齐屏的，那就直接赋pRect内容</param>
    public void SetMaskRectBy43(Rect pRect)
    {
        maskRect = pRect;
        setPixelByRect(maskRect);
    }

    /// <summary>
    /// 最后转化为屏幕比例mask影响区域
    /// </summary>
    public void SetMaskByWorldPosAndPixelSize(Vector3 worldPos, float pixelWidth, float pixelHeight)
    {
        if (cachedCamera == null)
            return;

        Vector3 pos1 = cachedCamera.WorldToScreenPoint(worldPos);
        float x = pos1.x * 1.0f / Screen.width;
        float y = pos1.y * 1.0f / Screen.height;

        // Converts the sizes into 128-texel units relative to the object's y scale and halves
        // them, because setPixelByRect spans width and height on each side of the centre.
        pixelWidth = pixelWidth * _maxPixelCount / transform.localScale.y / 2;//NGUI UISprite 参数转化
        pixelHeight = pixelHeight * _maxPixelCount / transform.localScale.y / 2;
        // Scales the horizontal extent by height over width to keep the region square on screen;
        // on 1920x1080 an extent of 10 becomes 5.625.
        float width = pixelWidth * (Screen.height * 1.0f / Screen.width);

        maskRect = new Rect(x, y, width, pixelHeight);

        setPixelByRect(maskRect);
    }

    /// <summary>
    /// 把屏幕比例影响区域转化为Texture每个像素贴图
    /// ps:注入了异性屏处理(贴图区是和屏比相同的方式，所以修正了贴图区（真实mask时要求方形区域)
    /// </summary>
    private void setPixelByRect(Rect pRect)
    {
        //virtual pixel point
        Vector2 cenPoint = new Vector2(_maxPixelCount * pRect.x, _maxPixelCount * pRect.y);
        //virtual pixel point
        Vector2 lfPoint = new Vector2(cenPoint.x - pRect.width >= 0 ? cenPoint.x - pRect.width : 0, cenPoint.y + pRect.height);
        //virtual pixel point
        Vector2 rbPoint = new Vector2(cenPoint.x + pRect.width, cenPoint.y - pRect.height > 0 ? cenPoint.y - pRect.height : 0);

        // The centre is the position times 128, with the left and bottom edges clamped at 0. For
        // example, x 0.5 with width 10 covers columns 54 to 74. Every texel is rewritten, then
        // Apply uploads the result.
        for (int i = 0; i < _maxPixelCount; ++i)
        {
            for (int j = 0; j < _maxPixelCount; ++j)
            {
                if (i >= lfPoint.x && i <= rbPoint.x && j >= rbPoint.y && j <= lfPoint.y)
                {
                    texture.SetPixel(i, j, maskColorWhite);
                }
                else
                {
                    texture.SetPixel(i, j, maskColorBlack);
                }
            }
        }
        texture.Apply();
    }
}
