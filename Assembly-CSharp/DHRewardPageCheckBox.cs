/*
 * Holds inspector references; its activation handler does nothing.
 */
using UnityEngine;

public class DHRewardPageCheckBox : MonoBehaviour {
    public int                  mIsRewardPanel;
    public DHRewardWindow       mRootWindowCS;

    void OnActivate(bool yes) {
    }
}
