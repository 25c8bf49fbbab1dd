using UnityEngine;

/// <summary>
/// 统计地图上的纹理图集，用于在小地图上呈现
/// </summary>
public class DHMapAtlas : MonoBehaviour
{
	// x start point
	public float m_Left;
	// x width
	public float m_Width;
	// y start point
	public float m_Top;
	// y height
	public float m_Height;

	// Use this for initialization
	void Awake ()
	{
		updateUV();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// 重新映射地图uv各顶点像素坐标，对应在地图上一小块
	/// </summary>
	void updateUV()
	{
		// Reading .mesh makes an instance copy for this object, so the shared mesh asset is not
		// changed.
		Mesh mesh = GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		// Only a four-vertex quad is remapped; any other mesh keeps its UVs.
		if (vertices.Length != 4)
			return;
		Debug.Log("uvs[0] = " + mesh.uv[0]);
		Debug.Log("uvs[1] = " + mesh.uv[1]);
		Debug.Log("uvs[2] = " + mesh.uv[2]);
		Debug.Log("uvs[3] = " + mesh.uv[3]);
		Vector2[] uvs = new Vector2[4];
		Rect rect = new Rect();
		// Pixel values are divided by 2048, so the atlas must be 2048×2048; e.g. Left 512 with
		// Width 256 gives u from 0.25 to 0.375.
		rect.xMin = m_Left / 2048.0f;
		rect.xMax = (m_Left + m_Width) / 2048.0f;
		// Top is measured down from the image top while v grows upward, hence 1 minus; e.g. Top 0
		// gives v 1.
		rect.yMin = 1.0f - m_Top / 2048.0f;
        rect.yMax = 1.0f - (m_Top + m_Height) / 2048.0f;
		// The order of uvs must match the order of the quad's vertices.
		uvs[0] = new Vector2(rect.xMin, rect.yMin);
		uvs[1] = new Vector2(rect.xMax, rect.yMin);
		uvs[2] = new Vector2(rect.xMin, rect.yMax);
		uvs[3] = new Vector2(rect.xMax, rect.yMax);
		mesh.uv = uvs;
	}
}
