/*
 * Connects the ad SDK to the event hub. Awake publishes the component through the static Instence.
 * Start initialises ASCSDKInterface, hides the banner when GetHaveAds is nonzero, and registers
 * the video callback that turns the SDK status into an ad event. Cone shows an interstitial only
 * when the device is online, GetHaveAds is zero and an interstitial is ready. Jone starts a
 * rewarded video whose outcome arrives through that callback.
 */
using UnityEngine;


public class AdmobModeCeShi : MonoBehaviour
{
    /// <summary>
    /// Null until Awake runs; if several instances exist, the last one to wake wins.
    /// </summary>
    public static AdmobModeCeShi Instence = null;

    [Tooltip("激励视屏加载成功可以播放")]
    public bool isRewardedAdReady;

    [Tooltip("插屏加载成功可以播放")]
    public bool isInterstitialAdReady;

    private void Awake()
    {
        Instence = this;
    }
    // Use this for initialization
    void Start()
    {
        //初始化管理工具
        ASCSDKInterface.Instance.Init();

        if (PlayerAccountDB.GetHaveAds != 0)
        {
            ASCSDKInterface.Instance.HideBanner();
        }


        // Only CallBackStatus.Succeed maps to Finished; every other status is reported as Failed.
        ASCSDKInterface.Instance.OnVideoCallBack = (CallBackStatus status) =>
        {
            if (status == CallBackStatus.Succeed)
            {
                SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Finished);
            }
            else
            {
                SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Failed);
            }
        };

    }

    public void BannerDestroy()
    {

    }

    public void Cone()
    {
        // Unlike Jone, returning here sends no ad event, so nothing downstream waits on an
        // interstitial result.
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("当前没有网络+标记");
            return;
        }
        if (PlayerAccountDB.GetHaveAds != 0   )
        {
            return;
        }
    
        //  显示插屏广告
        if (ASCSDKInterface.Instance.GetIntersFlag())
            {
                ASCSDKInterface.Instance.ShowInters("0");
            }
        
        

       
    }

    /// <summary>
    /// Rewarded video: not gated by GetHaveAds. With no network or no video ready, listeners get
    /// Failed right away, so a reward never waits forever.
    /// </summary>
    public void Jone()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Failed);
            UI_UnityAds.Instance.ADSNoNetWork();
            Debug.Log("当前没有网络+标记");
            return;
        }
        print("-------------1+标记");
        
            // The result of ShowVideo comes back later through OnVideoCallBack, which is only set
            // in Start.
            if (ASCSDKInterface.Instance.GetVideoFlag()) {
                ASCSDKInterface.Instance.ShowVideo();
            }
            else {
                SendCommonEvent.Instance.SendEvent_AD(ShowResult_Ad.Failed);
                UI_UnityAds.Instance.ADSFailed();
            }

    }
}
