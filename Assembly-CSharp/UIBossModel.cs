/*
 * Drives a boss preview scene that is rendered into a UI texture. It scales the backdrop to the
 * screen, parents the boss and champion avatars under itself, renders its camera into a
 * RenderTexture and cycles random boss skill animations. CreateBossModel must run before
 * ShowSkill, loopSkill or playIdle, because they use the boss Animation and id it stores.
 * ShowSkill starts a timer chain: nextSkill fires just before each clip ends, blends to idle and
 * schedules loopSkill two seconds later, which plays another random skill and schedules nextSkill
 * again. EndShowSkill and OnDestroy break the chain by stopping both timers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIBossModel : MonoBehaviour
{
    public UITexture bg;

    public UITexture bgBottom;

    public Camera m_showCamera;

    private RenderTexture m_renderTex;

    public UISprite nonePlayerBg;

    public UILabel bossName;

    public UILabel playerName;

    private float interval;

    private GameObject bossCharacter;

    private Vector3 m_actionPosition = Vector3.zero;

    private Vector3 bgScal = new Vector3(11.6f, 7, 1.0f);

    private Vector3 bgBottomScal = new Vector3(11.6f, 3.2f, 1.0f);

    void Awake()
    {
        // Scales the backdrops against a 960-unit reference width: a view width of 1136 gives 1136
        // * 11.6 / 960 ≈ 13.73.
        float screenWidth = DHUtils.GetCurCamaraFiewWidth(DHWorldBossData.Instance.ui.gameObject);
        bg.transform.localScale = new Vector3(screenWidth * bgScal.x / 960.0f, bgScal.y, 1.0f);
        // The bottom strip takes its width from bgScal.x, the same as the top backdrop; only its y
        // comes from bgBottomScal.
        bgBottom.transform.localScale = new Vector3(screenWidth * bgScal.x / 960.0f, bgBottomScal.y, 1.0f);
    }

    public void CreateBossModel(GameObject avatar, int pid)
    {
        avatar.transform.parent = transform;
        avatar.transform.localPosition = new Vector3(0, 0.4f, 0);
        animationBoss = avatar.GetComponent<Animation>();
        bossCharacter = avatar;

        // Stored for GetSkillId, which derives every skill id from it.
        bossId = pid;

        // Starts idle at once, with no blend.
        playIdle(false, 0.0f);
    }

    public void CreatePlayer(GameObject avatar, string pname)
    {
        // An empty name hides the label and shows the placeholder background instead.
        if(pname == string.Empty)
        {
            playerName.gameObject.SetActive(false);
            nonePlayerBg.gameObject.SetActive(true);
        }
        else
        {
            playerName.gameObject.SetActive(true);
            nonePlayerBg.gameObject.SetActive(false);
            playerName.text = pname;
        }

        avatar.transform.parent = transform;
        // Uses the label's world x as the avatar's local x.
        avatar.transform.localPosition = new Vector3(playerName.transform.position.x, 5.7f, 20);
        avatar.transform.localScale = Vector3.one * 0.9f;
        avatar.transform.localEulerAngles = new Vector3(0f, -45f, 0f);

        //人物挂载完成以后在下一帧修改人物的x值，因为人物是挂载在世界boss的UI下面，id是3开头的，而遮罩的id是1开头的。
        StartCoroutine(SetAvatarPos(avatar));

        Animation anim = avatar.GetComponent<Animation>();
        // Looping keeps whatever clip the avatar plays repeating.
        anim.wrapMode = WrapMode.Loop;
    }

    IEnumerator SetAvatarPos(GameObject avatar)
    {
        yield return null;//等1帧，因为DHMask在OnEnable方法中会将layer值设置习惯layer为当前layer，所以需要等Mask设置完layer之后再修改avatar
        avatar.transform.localPosition = new Vector3(playerName.transform.position.x, 5.7f, 20);
    }

    public void ShowCamera(UITexture tex)
    {
        StartCoroutine(DelayShowTex(tex));
    }

    IEnumerator DelayShowTex(UITexture tex)
    {
        float x = DHUtils.GetCurCamaraFiewWidth(DHUIRootSingleton.instance.gameObject);
        // Sized in whole pixels to the UI root camera's view, with a 16-bit depth buffer. It is
        // kept in m_renderTex so OnDestroy can release it.
        m_renderTex = new RenderTexture((int)x, (int)DHUtils.GetCurCamaraFiewHeight(DHUIRootSingleton.instance.gameObject), 16, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        m_renderTex.Create();
        m_showCamera.targetTexture = m_renderTex;
        // The texture is given to the UITexture one frame after the camera starts drawing into it.
        yield return null;
        tex.mainTexture = m_renderTex;
        m_showCamera.ResetAspect();
    }

    void OnDestroy(){
        // Stops any pending skill timers so they do not call back into this destroyed object.
        DHMain.m_timerManager.StopTimer(this.nextSkill);
        DHMain.m_timerManager.StopTimer(this.loopSkill);

        if (m_renderTex != null)
        {
            m_renderTex.Release();
            GameObject.Destroy(m_renderTex);
            m_renderTex = null;
        }
    }

    private DHAction m_currAction = null;

    private Animation animationBoss;

    private int bossId;

    private int GetSkillId(int pid)
    {
        // The upper bound is exclusive for ints, so index is 0 to 9. Values 5 to 9 choose 141 and
        // 0 to 4 choose 142, giving even odds.
        int index = Random.Range(0, 10);

        int num = 11;
        if (index >= 5)
        {
            num = 141;
        }
        else
        {
            num = 142;
        }
        // Integer division keeps only the ten-thousands part: pid 123456 gives 120000 + 3000 + 141
        // = 123141, or 123142 with the other choice.
        int skillId = pid / 10000 * 10000 + 3000 + num;
        return skillId;
    }

    public void ShowSkill(){
        //类Boss战UI的技能   

        DHMain.m_timerManager.StopTimer(this.nextSkill);
        // Stopping both timers and dropping the current action lets ShowSkill restart the cycle at
        // any point.
        DHMain.m_timerManager.StopTimer(this.loopSkill);

        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true, true);
            m_currAction = null;
        }

        m_currAction = DHAction.Create(gameObject, GetSkillId(bossId));
        if (m_currAction != null)
        {
            m_currAction.ActionWithHit = false;
            m_currAction.SendMsg = false;
            // Plays only when the action names a clip the boss Animation has. Otherwise the action
            // is discarded and no timer is set, so the chain ends here.
            if (m_currAction.AniName != null && animationBoss[m_currAction.AniName] != null)
            {
                if (animationBoss.IsPlaying(m_currAction.AniName))
                {
                    // Stops all clips when this one is already playing, before it is played again.
                    animationBoss.Stop();
                }

                float seconds = animationBoss[m_currAction.AniName].length;
                animationBoss.Play(m_currAction.AniName);
                // Fires half a second before the clip ends: a 2.0 s clip calls nextSkill at 1.5 s.
                DHMain.m_timerManager.StartTimer(nextSkill, seconds - 0.5f);
                m_currAction.RunAction();
                // Remembered so that loopSkill can put the boss back at this spot before each
                // repeat.
                m_actionPosition = bossCharacter.transform.localPosition;
            }
            else
            {
                m_currAction.DestroyAction(true, true);
                m_currAction = null;
            }
        }

        

    }


    void nextSkill()
    {
        // loopSkill runs 2 s after this call, while the boss blends to idle over 0.5 s.
        DHMain.m_timerManager.StartTimer(loopSkill, 2);

        playIdle(true, 0.5f);
    }

    /// <summary>
    /// Works like ShowSkill, except it restores the saved position and neither stops the timers nor
    /// stops a playing clip first.
    /// </summary>
    public void loopSkill()
    {
        if (m_currAction != null)
        {
            m_currAction.DestroyAction(true, true);
            m_currAction = null;
        }

        m_currAction = DHAction.Create(gameObject, GetSkillId(bossId));
        if (m_currAction != null)
        {
            m_currAction.ActionWithHit = false;
            m_currAction.SendMsg = false;
            if (m_currAction.AniName != null && animationBoss[m_currAction.AniName] != null)
            {
                bossCharacter.transform.localPosition = m_actionPosition;

                float seconds = animationBoss[m_currAction.AniName].length;
                animationBoss.Play(m_currAction.AniName);
                DHMain.m_timerManager.StartTimer(nextSkill, seconds - 0.5f);

                m_currAction.RunAction();
            }
            else
            {
                m_currAction.DestroyAction(true, true);
                m_currAction = null;
            }
        }
    }



    /// <summary>
    /// Prefers "town_idle" and falls back to "idle"; the boss needs one of the two.
    /// </summary>
    void playIdle(bool crossFade, float crossFadeTime)
    {
        string stateIdle = "town_idle";
        if (animationBoss[stateIdle] == null)
        {
            stateIdle = "idle";
        }
        animationBoss[stateIdle].wrapMode = WrapMode.Loop;
        if (crossFade)
        {
            animationBoss.CrossFade(stateIdle, crossFadeTime);
        }
        else
        {
            animationBoss.Play(stateIdle);
        }
    }

    public void EndShowSkill()
    {
        DHMain.m_timerManager.StopTimer(this.nextSkill);
        DHMain.m_timerManager.StopTimer(this.loopSkill);

        // Blends any running skill clip into idle after the chain is stopped.
        playIdle(true, 0.5f);
    }
}
