/*
 * Plays Timeline animations for shop items. AnimList, set up in the inspector, pairs numeric IDs
 * with PlayableDirector components, and PlayShopRoleList starts every director whose ID matches
 * the requested one. An optional on-screen Text shows the last request when IsShowLog is on.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Playables;

/// <summary>
/// 玩播放器 业务逻辑层
/// </summary>
public class PlayableDirectorBO : MonoBehaviour
{

    public static PlayableDirectorBO Instance = null;

    /// <summary>
    /// Last animation ID requested through PlayShopRoleList, after parsing.
    /// </summary>
    public int CurrentCmd = 0;

    public Text Log;

    public bool IsShowLog = true;

    /// <summary>
    /// 所有道具的Timeline动画
    /// </summary>
    public List<AnimPlayableInfo> AnimList = new List<AnimPlayableInfo>();

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (Log != null)
        {
            Log.gameObject.SetActive(IsShowLog);
        }
    }

    

    /// <summary>
    /// 播放相应的道具进场
    /// </summary>
    /// <param name="isRight"></param>
    /// <param name="animID"></param>
    /// <param name="currentCenterID"></param>
    public void PlayShopRoleList(bool isRight, string animID,int currentCenterID)
    {
        int id = 0;
        // A string that does not parse as an int leaves id at 0, so only entries with ID 0 would
        // play.
        int.TryParse(animID, out id);
        CurrentCmd = id;

        ShowLog(string.Format("{0}-{1}",id, currentCenterID));

        // The loop does not stop at the first match, so several entries sharing an ID all play.
        for (int i = 0; i < AnimList.Count; i++)
        {
            AnimPlayableInfo info = AnimList[i];
            if (info != null && info.ID == id)
            {
                if (info.Cur_PlayableDirector != null)
                {
                    info.Cur_PlayableDirector.Play();
                }
                else
                {
                    // A matching entry with no director assigned is logged as a warning instead of
                    // being skipped silently.
                    Debug.LogWarningFormat("{0} cmd:{1}",Time.time, id);
                }
            }
        }
    }

    private void ShowLog(string msg)
    {
        if (Log!=null)
        {
            Log.text = msg;
        }
    }

}


[System.Serializable]
public class AnimPlayableInfo
{
    /// <summary>
    /// Matched against the parsed animID in PlayShopRoleList.
    /// </summary>
    public int ID = 34;
    public PlayableDirector Cur_PlayableDirector;
}
