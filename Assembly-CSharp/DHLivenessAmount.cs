using UnityEngine;


/// <summary>
/// Badge showing how many liveness rewards wait to be claimed; hidden when there are none.
/// </summary>
public class DHLivenessAmount : MonoBehaviour
{
    public UILabel AmountLabel;
    // In Start, after OnEnable has added the listener: a badge hidden in Awake would get no OnEnable.
    private void Start()
    {
        SetAmount();
    }

    void OnEnable()
    {
        Messenger.AddListener("LivenessAmountUpdate", SetAmount);
        // Marked permanent so the listener survives the messenger's cleanup; it is removed in
        // OnDestroy.
        Messenger.MarkAsPermanent("LivenessAmountUpdate");
    }

    void OnDestroy()
    {
        Messenger.RemoveListener("LivenessAmountUpdate", SetAmount);
    }
    private void SetAmount()
    {
        // Unity's overloaded == makes this true for a destroyed component, so late broadcasts do
        // nothing.
        if (this == null || gameObject == null)
        {
            return;
        }

        AmountLabel.text = DHLivenessWindow.RewardNum.ToString();
        //是否显示数值
        if (DHLivenessWindow.RewardNum > 0)
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
        // Also pushes the count to battle-hall button 22.
        DHBattleHallUI.SetButtonAmount(22, DHLivenessWindow.RewardNum);
    }
}
