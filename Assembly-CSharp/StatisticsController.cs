/*
 * Creates and removes the world boss statistics display under this object, seeded from the boss
 * data singleton.
 */
using UnityEngine;

public class StatisticsController : MonoBehaviour 
{
    public GameObject prefabStatistics;

    public static StatisticsController instance;

    public GameObject statistics;

    public WorldBossStatistics wstais;

    public void Awake()
    {
        // The first instance to wake keeps the static reference; later ones do not replace it.
        if (instance == null)
        {
            instance = this;
        }
    }

    public void CreateStatistics()
    {
        // Takes its position from the prefab and its scale from this object, then copies in the
        // participant count and countdown.
        statistics = Instantiate(prefabStatistics) as GameObject;
        statistics.transform.parent = this.transform;
        statistics.transform.localPosition = prefabStatistics.transform.localPosition;
        statistics.transform.localScale = this.transform.localScale;
        
        wstais = statistics.GetComponent<WorldBossStatistics>();
        wstais.SetCount(DHWorldBossData.Instance.ParticipateCount);
        wstais.SetTimeCountdown(DHWorldBossData.Instance.CountDown);


    }

    public void DestroyStatistics()
    {
        // Clears both references after destroying the object, so callers can test statistics for
        // null.
        Destroy(statistics);
        statistics = null;
        wstais = null;
    }

}
