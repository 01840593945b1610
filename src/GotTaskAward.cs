using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The claim dialog: shows the reward, and its button finishes the claim of the daily task, the
/// achievement, or all claimable tasks at once.
/// </summary>
public class GotTaskAward : MonoBehaviour
{
    public Text m_CoinText;

    private DayTaskItem m_DayTaskItem;
    private AchiveTaskItem m_AchiveTaskItem;
    private bool m_IsDay;
    private bool m_IsOneKey;

    public void SetCuCoin(string coin, DayTaskItem day, bool isDay, AchiveTaskItem ach, bool isOneKey)
    {
        m_CoinText.text = coin;
        m_DayTaskItem = day;
        m_IsDay = isDay;
        m_AchiveTaskItem = ach;
        m_IsOneKey = isOneKey;
    }

    public void ClickGotAward()
    {
        if (m_IsOneKey)
        {
            ControllerTaskPanel.Instence.ClickOneKeyGotAward();
        }
        else if (m_IsDay)
        {
            m_DayTaskItem.GotTaskAward();
        }
        else
        {
            m_AchiveTaskItem.GotTaskAward();
        }
    }
}
