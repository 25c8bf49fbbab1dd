using UnityEngine;

/// <summary>
/// The world boss battle counters: players taking part, time left, the player's damage and rank.
/// countdownBack is the seconds left before the battle sends the player back to town.
/// </summary>
public class WorldBossStatistics : MonoBehaviour
{
    public UILabel lblCount;
    public UILabel lblTime;
    public UILabel lblDamage;
    public UILabel lblRank;

    public int countdownBack;

    public void SetCount(int count)
    {
        lblCount.text = count.ToString();
    }

    public void SetTimeCountdown(int seconds)
    {
        lblTime.text = DHUtils.IntToTime(seconds, false);
    }

    public void SetDamage(long damage)
    {
        lblDamage.text = damage.ToString();
    }

    public void SetDamageRank(long damage, int rank)
    {
        SetDamage(damage);
        lblRank.text = rank.ToString();
    }
}
