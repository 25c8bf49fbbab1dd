/*
 * Each click doubles a shared speed factor, wrapping past 2 back to 0.25 (2→0.25→0.5→1→2), and
 * applies it to Time.timeScale.
 */
using UnityEngine;

/* DHBattleTestBtn.cs
 * 设置游戏的减速和加速
 */

public class DHBattleTestBtn : MonoBehaviour
{
    static float timeScale = 2.0f;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    void OnClick()
    {
        timeScale *= 2;
        if (timeScale > 2)
        {
            timeScale = 0.25f;
        }

        Time.timeScale = timeScale;
    }
}
