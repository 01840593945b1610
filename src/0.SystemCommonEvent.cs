/*
 * A central event hub. One static instance holds a UnityEvent per channel, each typed by its
 * payload: log, fight, egg lottery, ad result, UI button and settings change. SendCommonEvent
 * invokes these events, and components such as HandleSystemCommonEvent subscribe to them. The
 * payload classes and enums declared below are what travel on each channel.
 */
using UnityEngine;
using UnityEngine.Events;

public class SystemCommonEvent
{
    /// <summary>
    /// Created when the type is first used; senders and listeners must share this one object for
    /// events to reach anyone.
    /// </summary>
    public static SystemCommonEvent Instance = new SystemCommonEvent();

    public GameLog UEvent_GameLog = new GameLog();

    //战斗逻辑
    public GameFightEvent GameFightUnityEvent = new GameFightEvent();
    
    //抽卡事件
    public GameEggLottery GameEggLotteryEvent = new GameEggLottery();
    //ad
    public GameAD GameUnityADEvent = new GameAD();
    //UI事件统一处理
    public GameUI GameUIEvent = new GameUI();
    //更换语言
    public UpdateUILanguage UpdateUILanguageEvent = new UpdateUILanguage();
}

/// <summary>
/// 更新UI语言内容
/// </summary>
[System.Serializable]
public class UpdateUILanguage : UnityEvent<OpenCloseSettign>
{

}

[System.Serializable]
public class GameUI : UnityEvent<UIParameterInfo>
{

}

[System.Serializable]
public class GameLog : UnityEvent<SystemCommonEventParameterInfo>
{

}

[System.Serializable]
public class GameFightEvent : UnityEvent<EventFightInfo>
{

}
[System.Serializable]
public class GameEggLottery : UnityEvent<int>
{

}

[System.Serializable]
public class GameAD : UnityEvent<ShowResult_Ad>
{

}
public class SystemCommonEventParameterInfo
{
    public int CMD
    {
        get;
        set;
    }

    public string GameLog
    {
        get;
        set;
    }
}

public class UIParameterInfo
{
    public int ButtonCMD {
        get;
        set;
    }
}

public class EventFightInfo
{
    public int EggID;
    /// <summary>
    /// Defaults to PlayEggAnimation, the only EnumFightCMD member.
    /// </summary>
    public EnumFightCMD CMD = EnumFightCMD.PlayEggAnimation;
}

public enum ShowResult_Ad
{
    None,
    Failed,
    Finished,
}

/// <summary>
/// Sent on UpdateUILanguageEvent; HandleSystemCommonEvent acts only on Sound and Music and ignores
/// UILanguage.
/// </summary>
public enum OpenCloseSettign
{
    Sound,
    Music,
    UILanguage,
}

public enum EnumFightCMD
{
    PlayEggAnimation,
}
