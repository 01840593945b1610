/*
 * Scrolls the background RectTransform to play out one dive. While the game controller's isStart
 * is set, Update moves the background up each frame by a step that SetSpeed picks from the
 * distance travelled, until dis / 100 reaches canDepth. ComeBack then sets isBack, and the
 * background slides down to y 386, where clearing isStart ends the run. Position thresholds along
 * the way switch the line and hook display, the canvas parent, and the flags IsLengthAdd,
 * IsLengthDown and IsReturnCenter. LoadAd sets canDepth, canNetFish and the chest or boss
 * placement before a dive, and ResetData clears the per-dive flags.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BgMove : MonoBehaviour
{
    [Tooltip("移动速度")]
    public float moveSpeed = 1f;
    [Tooltip("开始的位置")]
    public Vector3 startPst = new Vector3(0, 1846, 0);
    [Tooltip("背景")]
    public RectTransform m_bg;
    [Tooltip("可以下沉多少")]
    public int canDepth = 30;
    [Tooltip("深度文本")]
    public Text m_DepthTest;
    [Tooltip("可以网几条鱼")]
    public int canNetFish = 3;
    [Tooltip("回走")]
    public bool isBack = false;
    [Tooltip("当前距离")]
    public float dis = 0;
    [Tooltip("UI")]
    public UI_GameController m_UI_GameController;
    /// <summary>
    /// Extra return step that grows by 3 on every frame the accelerated return runs unpaused, so
    /// after 10 such frames the background drops 14 + 30 = 44 per frame; ResetData sets it back to
    /// 0.
    /// </summary>
    private float GouHuiAddSpeed;
    public int BGAddSpeed = 20;
    /// <summary>
    /// Per-frame upward step used by Down; SetSpeed rewrites it only once dis is positive, so the
    /// first frames of a dive use whatever value it already holds.
    /// </summary>
    public int BgSpeed=20;
    public bool IsAddSpeed;
    public bool IsStop;
    public bool IsCanControllerDrag;
    public int StartSpeed = 50;
    /// <summary>
    /// Base return step, reset to 14 on every return frame and cut to 2.8 while the hook holds a
    /// boss.
    /// </summary>
    private float m_backSpeed ;
    public GameObject m_DepthTextObj;
    [Tooltip("到底后计时")]
    public float timer = 0;
    public bool IsLengthAdd = false;
    public bool IsLengthDown = false;
    public bool IsReturnCenter;
    /// <summary>
    /// Counts descending frames, not seconds.
    /// </summary>
    public float downTimer =0;
    public List<GameObject> m_bossList = new List<GameObject>();
    public GameObject m_Box;
    public Vector3 m_BoxPst;
    public GameObject m_ShouZhiYinObj;
    public bool m_IsShowDragFinger;
    /// <summary>
    /// Assigned in Awake so that other components can read it from their Start methods, which Unity
    /// runs after the Awake calls.
    /// </summary>
    public static BgMove Instence = null;
    void Awake()
    {
        Instence=this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Read in Start rather than Awake so that UI_GameController's own Awake has already
        // assigned its instance.
        m_UI_GameController = UI_GameController.Instence;
        ResetData();
    }

    public void ResetData() {
        isBack=false;
        dis = 0;
        IsLengthAdd = false;
        GouHuiAddSpeed = 0;
        IsAddSpeed = false;
        IsCanControllerDrag = false;
        IsLengthAdd=false;
        IsLengthDown = false;
        IsReturnCenter = false;
        m_IsShowDragFinger = false;
        startPst = new Vector3(0, 1846, 0);
        m_backSpeed = 14;
        m_DepthTextObj.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {        
        BackGroundMove();
    }


    void BackGroundMove()
    {
         if (m_UI_GameController.isStart)
        {
            //玩家下沉到自定义深度
            if (dis / 100 < canDepth)
            {
                downTimer++;
                //渔网深度获取距离
                  Down(); 
                
            }
            else if (!isBack)
            {
                // This branch runs on every frame until ComeBack fires, so the Invoke is queued
                // again each frame; ComeBack cancels the leftover calls when it runs.
                Invoke("ComeBack", 0.2f);
                m_IsShowDragFinger = true;
                
            }
            //玩家已经到达自定义深度-背景开始向上走
            else if (isBack)
            {
                m_DepthTextObj.SetActive(false);
                timer += Time.deltaTime;
                // The return crosses the descent thresholds in reverse: below 1000 the player is
                // shown again, and at or below 1540 the line and hook flag is switched back on.
                if (m_bg.transform.localPosition.y < 1000)
                {
                    m_UI_GameController.ShowPlayer();
                    m_ShouZhiYinObj.SetActive(false);
                    IsReturnCenter = true;
                }
                if (m_bg.transform.localPosition.y <= 1540)
                {
                    IsLengthDown = true;
                    UI_GameController.Instence.SetXianAndGouPansent(true);
                }
                //背景还在移动
                if (m_bg.transform.localPosition.y > 386)
                {
                    m_backSpeed = 14;
                    if (Gou.Instence.m_isCatchBoss == 1)
                    {
                        // Catching a boss cuts the step to 14 * 0.2 = 2.8 per frame.
                        m_backSpeed *= 0.2f;
                        IsReturnCenter = true;
                    }
                    if (IsAddSpeed)
                    {
                        m_ShouZhiYinObj.SetActive(false);
                        // IsStop is set for 0.6 s by SetStopBgMove and pauses only this
                        // accelerated branch; the plain return below keeps moving.
                        if (!IsStop)
                        {
                            GouHuiAddSpeed += 3;
                            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - m_backSpeed - GouHuiAddSpeed, 0);
                        }
                    }
                    else
                    {
                        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - m_backSpeed, 0);
                    }
                    //玩家已经到达开始位置
                }
                else
                {
                    // When y reaches 386 it is clamped there and isStart is cleared, which ends
                    // the dive; the outer else then keeps the background pinned at 386.
                    m_ShouZhiYinObj.SetActive(false);
                    m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
                    m_UI_GameController.isStart = false;
                }
            }
        }
        else
        {
            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
           
        }
        
    }

    void Down()
    {
        // Moves up first, then recomputes dis from the new y, so a step chosen by SetSpeed takes
        // effect on the next frame.
        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y + BgSpeed, 0);
        if (m_bg.transform.localPosition.y >= 1000)
        {
            UI_GameController.Instence.SetXianAndGouPansent(false);
            IsLengthAdd = true;
        }
        if (m_bg.transform.localPosition.y >= 1540)
        {
            UI_GameController.Instence.SetCanvasParent();
        }
        dis = m_bg.localPosition.y - 1100;
        SetSpeed();
    }


    /// <summary>
    /// Pauses the accelerated return for 0.6 s. SetNotStop then calls VoiceContorller.PlayJuanXian
    /// and lets the return continue.
    /// </summary>
    public void SetStopBgMove() {
        IsStop = true;
        IsReturnCenter = true;
        Invoke("SetNotStop",0.6f);
    }

    void SetNotStop() {
        VoiceContorller.Instence.PlayJuanXian();
        IsStop = false;
    }


    /// <summary>
    /// 设置下沉速度  
    /// </summary>
    void SetSpeed()
    {
        if (dis > 0)
        {
            ShowDepth();
            // The step is 123 while dis / 100 is under 5, and 40 within 5 of canDepth. Otherwise
            // it depends only on canDepth, using integer division. Example: canDepth 30 gives (30
            // - 10) * 100 / 20 = 100, and canDepth 60 takes the divisor 40, giving 50 * 100 / 40 =
            // 125.
            if (canDepth <= 50)
            {
                if (dis / 100 < 5)
                {
                    BgSpeed = 123;
                }
                else if (canDepth - dis / 100 <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    BgSpeed = (canDepth - 10) * 100 / 20;
                }
            }
            else
            {
                if (dis / 100 < 5)
                {
                    BgSpeed = 123;
                }
                else if (canDepth - dis / 100 <= 5)
                {
                    BgSpeed = 40;
                }
                else
                {
                    BgSpeed = (canDepth - 10) * 100 / 40;
                }
            }
        }
    }


    void ComeBack()
    {
        // Drops the duplicate ComeBack calls that BackGroundMove queued while waiting.
        CancelInvoke("ComeBack");
        isBack = true;
        IsLengthAdd = false; 
        m_DepthTextObj.SetActive(false);
        Gou.Instence.SetBoxCollider(true);
        m_UI_GameController.m_PerfactTx.SetActive(false);
        // The drag finger appears after 1 s only if m_IsShowDragFinger is still set then.
        Invoke("ShowDragZhiYin", 1);
    }

    void ShowDragZhiYin() {
        if (m_IsShowDragFinger)
        {
            m_ShouZhiYinObj.SetActive(true);
        }
    }

    //控制深度文本信息
    void ShowDepth()
    {
        IsCanControllerDrag = true;
        m_DepthTest.gameObject.SetActive(true);
        // The cast truncates, so dis 2570 shows 25 after the minus sign.
        m_DepthTest.text = "-" + (int)(dis / 100) + "米";
    }

    /// <summary>
    /// depth is an extra amount added to canDepth. Example: depth level 3, depth 0 and AddLength 5
    /// give 30 + 20 + 0 + 5 = 55. Player id 52 reads element 9 instead of the current rod's
    /// element.
    /// </summary>
    public void LoadAd(int depth)
    { 
        GameElementDataTableInfo info =new GameElementDataTableInfo ();
        if (PlayerAccountDB.GetCurrentPlayerId == 52)
        {
            info = LoadGameConfigDB.Instance.GetElementInfo(9);
        }
        else
        {
            info = LoadGameConfigDB.Instance.GetElementInfo(PlayerAccountDB.GetCurrentFishRodId);
        }
        canDepth = 30 + (PlayerAccountDB.GetDepthLevel-1)*10 + depth + info.AddLength;
        AchiveTaskSaveDB.SetCanDepth(canDepth);
        // Example: net level 2 and AddStrength 1 give 3 + 1 + 1 = 5.
        canNetFish = 3 + PlayerAccountDB.GetNetLevel-1 + info.AddStrength;
        m_UI_GameController.FishRodAddCoin = info.AddCoinRate;
        //计算总下网总下潜
        if (GameConTask.Instence.m_TaskEnum==TaskEnum.AllDepthCount) {
            GameConTask.Instence.CurrentFirstTaskFinishCount += canDepth;
            GameConTask.Instence.CheckTaskRate();        
        }
        // The integer Random.Range excludes its upper bound, so x runs from -260 to 259; y is
        // -canDepth * 100 - 500, for example -3500 when canDepth is 30.
        int random = UnityEngine.Random.Range(-260,260);
        m_BoxPst = new Vector3(random, -canDepth * 100 - 500, 0);
        if (PlayerAccountDB.GetTheCoreMapLock == 0)
        {
            UnlockNewMapTenFish.Instence.ShowFish(canDepth);
        }
        // While a boss is pending, the chest roll is skipped even when the boss position differs
        // from the player's and no boss is shown.
        if (PlayerAccountDB.GetcurrentHaveBoss == 1)
        {
            if (PlayerAccountDB.GetcurrentBossPst == PlayerAccountDB.GetcurrentPlayerPst)
            {
                BossShow(); 
            }
        }
        else
        {
            CheckBoxShow();
        }   
    }


    /// <summary>
    /// 宝箱显示几率
    /// </summary>
    public void CheckBoxShow() {
        // Example: box level 11 gives 5 + 2 = 7, so rolls 0 to 6 show the chest, which is 7 in
        // 100; level 1 gives 5 in 100.
        float percent = 5f + (PlayerAccountDB_NewMap.GetBoxShowLevel - 1) * 0.2f;
        int random = UnityEngine.Random.Range(0,100);
        if (random < percent && PlayerAccountDB.GetPlayGameCount > 20)
        {
            m_Box.SetActive(true);
            m_Box.transform.localPosition = m_BoxPst;
        }
        else
        {
            m_Box.SetActive(false);
        }
    }

    public void BossShow()
    {
        for (int i = 0; i < m_bossList.Count; i++)
        {
            m_bossList[i].SetActive(false);
        }
        // Id 701 uses the first entry and any other id uses the second, so the list needs two
        // entries for non-701 bosses.
        GameObject boss = m_bossList[0];
        if (PlayerAccountDB.GetcurrentBossId == 701)
        {
            boss = m_bossList[0];
        }
        else 
        {
            boss = m_bossList[1];
        }
        boss.SetActive(true);
        boss.transform.localPosition = m_BoxPst;   
        // Clears the stored pending-boss state so that later dives do not show the same boss
        // again.
        PlayerAccountDB.SetcurrentHaveBoss(0);
        PlayerAccountDB.SetIntervalGameCountBoss(0);
        LoadGameConfigDB.Instance.NotHaveBoss();
    }
}
