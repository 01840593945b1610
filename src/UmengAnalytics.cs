using Analytics;
using UnityEngine;

/// <summary>
/// Sends the game's analytics events, and formats coin amounts for every coin text.
/// </summary>
public class UmengAnalytics : MonoBehaviour
{
    public static UmengAnalytics Instence = null;

    private static readonly string[] m_Units = { "", "K", "M", "B", "T" };

    void Awake()
    {
        Instence = this;
    }

    public void AnalyticsEvent(string eventId)
    {
        AnalyticsService.Event(eventId);
    }

    public void AnalyticsEvent(string eventId, string label)
    {
        AnalyticsService.Event(eventId, label);
    }

    public void SetLevel(int level)
    {
        AnalyticsService.SetUserLevel(level);
    }

    public void Open_Shop()
    {
        AnalyticsEvent("Open_Shop");
    }

    public void Open_FishHome()
    {
        AnalyticsEvent("Open_FishHome");
    }

    public void Collect_OverX2()
    {
        AnalyticsEvent("Collect_OverX2");
    }

    public void Collect_OfflineX2()
    {
        AnalyticsEvent("Collect_OfflineX2");
    }

    /// <summary>
    /// Below 10000 the whole number; above, one decimal at most and a unit: 12345 gives 12.3K,
    /// 2500000 gives 2.5M.
    /// </summary>
    public string CoinRate(long coin)
    {
        if (coin < 10000)
        {
            return coin.ToString();
        }
        double value = coin;
        int unit = 0;
        while (value >= 1000 && unit < m_Units.Length - 1)
        {
            value /= 1000;
            unit++;
        }
        return (System.Math.Floor(value * 10) / 10).ToString(System.Globalization.CultureInfo.InvariantCulture) + m_Units[unit];
    }
}
