// Stand-in for the ad SDK behind ASCSDKInterface. No ad is loaded unless a test's own call or the
// host's `ads on` command sets videoReady or intersReady; ShowVideo then reports Succeed through
// OnVideoCallBack. Nothing is bought: ads are not purchases. OnRate and SDKExit only record that
// they were called.
using System;

public enum CallBackStatus { Succeed, Failed }

public class ASCSDKInterface
{
    public static ASCSDKInterface Instance = new ASCSDKInterface();

    public Action<CallBackStatus> OnVideoCallBack;
    public bool videoReady, intersReady;
    public int videoCount, intersCount, rateCount, exitCount;

    public void Init() { }
    public void HideBanner() { }
    public bool GetIntersFlag() { return intersReady; }
    public void ShowInters(string placement) { if (intersReady) intersCount++; }
    public bool GetVideoFlag() { return videoReady; }
    public void ShowVideo()
    {
        if (!videoReady) return;
        videoCount++;
        if (OnVideoCallBack != null) OnVideoCallBack(CallBackStatus.Succeed);
    }
    public void OnRate() { rateCount++; }
    public void SDKExit() { exitCount++; }
}
