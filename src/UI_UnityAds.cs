/*
 * Defines the kinds of reward a video ad can be asked for on each map, and the component that
 * briefly shows a tip when a video cannot play. Each tip method shows its own object and restarts
 * one shared 1.5-second timer, which then hides all three tips together.
 */
using UnityEngine;

public enum AdEnum
{
    None,
    AddLength,
    AddStrength,
    AddOffline,
    CollectX2_FlyCoin,
    CollectX2_Offline,
    CollectX2_Over,
    CollectX3_Over,
    OneKeyGotAwardTask_X2,
    OpenBox,
    UnlockNewMap,
}

public enum AdEnum_NewMap
{
    None,
    AddLength,
    AddStrength,
    AddOffline,
    CollectX2_FlyCoin,
    CollectX2_Offline,
    OpenBox,
}

/// <summary>
/// The ad tips: each shows for a moment when a video cannot be played. CurrentAdEnum is the reward
/// that the last video was asked for.
/// </summary>
public class UI_UnityAds : MonoBehaviour
{
    public static UI_UnityAds Instance = null;

    public AdEnum CurrentAdEnum = AdEnum.None;

    [Tooltip("没有网络")]
    public GameObject m_NoNetWorkTip;
    [Tooltip("广告没有加载好")]
    public GameObject m_AdFailedTip;
    [Tooltip("没有网络，不能双倍领取离线收益")]
    public GameObject m_OfflineNoNetWorkTip;

    void Awake()
    {
        Instance = this;
    }

    public void ADSNoNetWork()
    {
        ShowTip(m_NoNetWorkTip);
    }

    public void ADSFailed()
    {
        ShowTip(m_AdFailedTip);
    }

    public void OfflineSNoNetWork()
    {
        ShowTip(m_OfflineNoNetWorkTip);
    }

    private void ShowTip(GameObject tip)
    {
        tip.SetActive(true);
        // Cancelling the pending hide first restarts the delay, so a tip shown soon after another
        // still stays up for 1.5 seconds; the string must match HideTips by name.
        CancelInvoke("HideTips");
        Invoke("HideTips", 1.5f);
    }

    private void HideTips()
    {
        m_NoNetWorkTip.SetActive(false);
        m_AdFailedTip.SetActive(false);
        m_OfflineNoNetWorkTip.SetActive(false);
    }
}
