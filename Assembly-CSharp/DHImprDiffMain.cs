/*
 * Listens for "ShowImpredDiff" from Awake onward and marks that message permanent in Messenger;
 * the ShowDiff handler has an empty body.
 */
using UnityEngine;

using Cmd;
using ProtoBuf;

public class DHImprDiffMain : MonoBehaviour
{
    public GameObject mMainPanel;
    public UILabel mDiffDamageLabel;
    public UILabel mDiffDefendLabel;


    void Awake()
    {
        Messenger.AddListener<BagItemEx, bool>("ShowImpredDiff", new Callback<BagItemEx, bool>(ShowDiff));
        Messenger.MarkAsPermanent("ShowImpredDiff");
    }

    void Destory()
    {
        Messenger.RemoveListener<BagItemEx, bool>("ShowImpredDiff", new Callback<BagItemEx, bool>(ShowDiff));
    }

    private void ShowDiff(BagItemEx impredItem, bool show)
    {
    }
}
