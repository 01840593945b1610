/*
 * Thin senders for the hub. Each method wraps its argument in the channel's payload type where one
 * is needed and invokes the matching event on SystemCommonEvent.Instance. Invoke is synchronous,
 * so every listener runs before the method returns.
 */
using UnityEngine;
using UnityEngine.Events;


public class SendCommonEvent
{
    public static SendCommonEvent Instance = new SendCommonEvent();

    public void SendEvent_GameLog(string log)
    {
        // A new payload is made per call; CMD stays at 0 because only GameLog is set.
        SystemCommonEventParameterInfo _log = new SystemCommonEventParameterInfo();
        _log.GameLog = log;
        SystemCommonEvent.Instance.UEvent_GameLog.Invoke(_log);
    }

    /// <summary>
    /// 更换语言
    /// </summary>
    public void Send_UpdateUILanguageEvent(OpenCloseSettign cmd)
    {
        SystemCommonEvent.Instance.UpdateUILanguageEvent.Invoke(cmd);
    }
    /// <summary>
    /// 战斗逻辑
    /// </summary>
    public void SendEvent_GameFight(EventFightInfo info)
    {
        SystemCommonEvent.Instance.GameFightUnityEvent.Invoke(info);
    }
    /// <summary>
    /// ad
    /// </summary>
    public void SendEvent_AD(ShowResult_Ad show)
    {
        // AdmobModeCeShi calls this with Finished or Failed when an ad ends or cannot be shown.
        SystemCommonEvent.Instance.GameUnityADEvent.Invoke(show);
    }
    
    /// <summary>
    /// UI事件统一发送
    /// </summary>
    /// <param name="msg"></param>
    public void Send_GameUIEvent(UIParameterInfo msg)
    {
        SystemCommonEvent.Instance.GameUIEvent.Invoke(msg);
    }
}
