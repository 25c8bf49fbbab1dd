/*
 * Renders a live preview of the player's avatar performing the selected skill into an offscreen
 * texture that a UI texture displays. Each time the component is enabled, Init creates the render
 * texture, spawns an avatar and a floor plane far below the scene at y -1000, and builds a camera
 * that draws into the texture. Disabling tears all of it down through OnDestroy. The avatar, floor
 * and camera share the x position pos_x, and changeSkill moves all three together before replaying
 * a skill.
 */
using UnityEngine;
public class DHSkillShowController : MonoBehaviour {
    private DHAvatar m_avatar;
    private GameObject m_avatarGo;
    private Camera m_showCamera;
    private GameObject m_cameraGo;
    private RenderTexture m_renderTex;
    private GameObject m_floor;
	public UITexture m_tex;
	public DHSkillWindowController m_rootCtrl;
    /// <summary>
    /// Shared x position for the avatar, floor and camera. It starts at 100 and advances by 50 on
    /// each skill change.
    /// </summary>
    private float pos_x = 100;
    void Start () {
        m_tex.shader = Shader.Find("Unlit/Masked Colored");
    }
	
    /// <summary>
    /// Does nothing when DHMain.playerFunction is null. A failed step calls OnDestroy to release
    /// whatever was already created, so no half-built preview is left behind.
    /// </summary>
    void Init()
    {
        if (DHMain.playerFunction != null)
        {
            m_renderTex = new RenderTexture(450, 220, 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
            if (m_renderTex == null)
            {
                return;
            }
            m_renderTex.Create();

            m_avatarGo = DHMain.playerFunction.createAvatar(false, true);
            if (m_avatarGo != null)
            {
                m_avatar = m_avatarGo.GetComponent<DHAvatar>();
                // The avatar sits at pos_x plus a per-skill offset at y -1000. The camera is
                // placed 4 units above that height and looks at it.
                m_avatarGo.transform.localPosition = new Vector3(pos_x + DHAction.GetAvatarOffset(m_rootCtrl.selectedSkillId), -1000, 0);

                m_avatarGo.transform.localScale = Vector3.one;
                m_avatarGo.transform.localEulerAngles = new Vector3(0, 90, 0);

                               
                // The floor is created only when an avatar exists, and it is centred on pos_x
                // without the skill offset.
                m_floor = (GameObject)Instantiate(Resources.Load("Maps/plane"));
                if (m_floor != null)
                {
                    m_floor.transform.localPosition = new Vector3(pos_x, -1000, 0);
                    m_floor.transform.localScale = new Vector3(10, 10, 1);
                    m_floor.transform.localEulerAngles = new Vector3(270, 0, 0);
                    m_floor.GetComponent<Renderer>().material = (Material)Resources.Load("Maps/floor");
				}
            }
            else
            {
                OnDestroy();
                return;
            }
            if (m_avatar != null)
            {
                m_avatar.showSkill(m_rootCtrl.selectedSkillId);
            }
            else
            {
                OnDestroy();
                return;
            }
            m_cameraGo = new GameObject("avtarCamera");
            if (m_cameraGo != null)
            {
                m_showCamera = m_cameraGo.AddComponent<Camera>();
                // The camera sits 13 units back on z, tilted down 10 degrees. With clip planes 1
                // to 30 and a 19 degree field of view, it frames only the nearby avatar and floor.
                m_cameraGo.transform.localPosition = new Vector3(pos_x, -996, -13);
                m_cameraGo.transform.localEulerAngles = new Vector3(10, 0, 0);
                m_cameraGo.transform.localScale = Vector3.one;
            }
            else
            {
                OnDestroy();
                return;
            }
            if (m_showCamera != null)
            {
                m_showCamera.clearFlags = CameraClearFlags.SolidColor;
                m_showCamera.backgroundColor = new Color(0.17647f, 0.082353f, 0.031373f, 1.0f);
                m_showCamera.nearClipPlane = 1;
                m_showCamera.farClipPlane = 30;
                m_showCamera.fieldOfView = 19;
                // The camera draws into the texture that the UI element shows. ResetAspect then
                // makes the aspect follow the texture, 450/220.
                m_showCamera.targetTexture = m_renderTex;
				m_tex.mainTexture = m_renderTex;
                m_showCamera.ResetAspect();
            }
            else
            {
                OnDestroy();
            }
        }
    }
    void OnEnable()
    {
        // The preview is rebuilt on every enable, so it always starts from
        // m_rootCtrl.selectedSkillId.
        Init();
    }
    void OnDisable()
    {
        // Releasing everything on disable lets the next enable create fresh objects without
        // duplicates.
        OnDestroy();
    }
    /// <summary>
    /// Each resource is freed only when non-null, and its references are cleared. A later call,
    /// such as real destruction after a disable, finds nothing left to free.
    /// </summary>
    void OnDestroy()
    {
        if (m_renderTex != null)
        {
            // Frees the texture's GPU memory before destroying the asset object.
            m_renderTex.Release();
            Destroy(m_renderTex);
            m_renderTex = null;
        }
        if (m_avatarGo != null)
        {
            Destroy(m_avatarGo);
            m_avatarGo = null;
            m_avatar = null;
        }
        if (m_cameraGo != null)
        {
            Destroy(m_cameraGo);
            m_cameraGo = null;
            m_showCamera = null;
        }
        if (m_floor != null)
        {
            Destroy(m_floor);
            m_floor = null;
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
    public void changeSkill(int skillId)
    {
        // Ignored until Init has produced an avatar.
        if(m_avatar != null)
        {
            pos_x += 50;
            // Wraps around, for example 9990 + 50 = 10040 > 10000 resets to 100.
            if(pos_x > 10000)
            {
                pos_x = 100;
            }
            if (m_avatarGo != null)
            {
                // The offset uses the new skillId, whereas Init used the window's selected skill.
                m_avatarGo.transform.localPosition = new Vector3(pos_x + DHAction.GetAvatarOffset(skillId), -1000, 0);
            }
            if (m_floor != null)
            {
                m_floor.transform.localPosition = new Vector3(pos_x, -1000, 0);
            }
            if (m_cameraGo != null)
            {
                m_cameraGo.transform.localPosition = new Vector3(pos_x, -996, -13);
            }

            m_avatar.showSkill(skillId);
        }
    }
}
