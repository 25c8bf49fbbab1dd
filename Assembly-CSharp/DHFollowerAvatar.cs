/*
 * Prepares a non-player character model for display in UI. The factory method builds the model and
 * attaches this component. On enable, the component moves the model's active hierarchy to the "ui"
 * layer, disables its CharacterController, swaps the first skinned mesh's shader for a UI variant
 * and loops the idle animation. The layer and shader change runs once per instance, guarded by a
 * flag.
 */
using UnityEngine;

public class DHFollowerAvatar : MonoBehaviour
{

    private bool changed;

    public static GameObject CreateFollowerAvatar(int resId)
    {
        // Returns null when the model cannot be generated; callers must check before use.
        GameObject obj = DHCharacterFactory.GenerateNonPlayerModle(resId, false);
        if (obj != null)
        {
            obj.AddComponent<DHFollowerAvatar>();
        }

        return obj;
    }

    #region Animation Help
    private void playIdle()
    {
        // Needs a legacy Animation component with a clip named "idle"; otherwise nothing plays.
        if (animation != null && animation["idle"] != null)
        {
            //造型设置为Loop,防止idle动作过快导致位移偏移
            animation["idle"].wrapMode = WrapMode.Loop;
            animation.CrossFade("idle", 0.3f);
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        playIdle();
    }

    void OnEnable()
    {
        // OnEnable runs before Start, so the first enable already converts the model. Later
        // enables only replay idle.
        changeToUILayer(gameObject);
        playIdle();
    }

    // Update is called once per frame
    void Update()
    {
       
    }

    /// <summary>
    /// 重新设置图层
    /// </summary>
    /// <param name="obj">根节点</param>
    private void changeToUILayer(GameObject obj)
    {
        if (changed)
        {
            return;
        }
        int newLayer = LayerMask.NameToLayer("ui");

        // Without the includeInactive argument, Unity skips inactive children, so they keep their
        // old layer.
        Transform[] childTans = obj.GetComponentsInChildren<Transform>();

        if (childTans != null)
        {
            foreach (Transform trans in childTans)
            {
                if((trans != null) && (trans.gameObject != null))
                {
                    trans.gameObject.layer = newLayer;
                }
            }
        }

        CharacterController ctr = obj.GetComponent<CharacterController>();
        if (ctr != null)
        {
            ctr.enabled = false;
        }
        // Only the first skinned mesh found is converted. Reading .material gives this renderer
        // its own material instance, so the shared asset is not changed.
        SkinnedMeshRenderer renderer = obj.GetComponentInChildren<SkinnedMeshRenderer>();
        if ((renderer != null) && (renderer.material != null))
        {
            // Double-sided shaders map to the double-sided UI shader; any other shader becomes the
            // simple UI diffuse.
            if (renderer.material.shader.name == "DH/DoubleSided Diffuse")
            {
                renderer.material.shader = Shader.Find("DH/DoubleSided DiffuseUI");
            }
            else
            {
                renderer.material.shader = Shader.Find("DH/SimpleDiffuseUI");
            }
        }
        changed = true;
    }
}
