/*
 * Runs the sink-and-return motion of a fishing round by moving one background RectTransform a
 * fixed number of units per frame. While UI_GameController_NewMap.isStart is true, the background
 * rises by BgSpeed each frame. Its y position minus 1100 becomes the depth dis, and dis / 100 is
 * compared with canDepth as whole metres. Once that depth is reached, ComeBack is scheduled and
 * sets isBack; the background then falls back to y = 386, where it is clamped and isStart is
 * cleared to end the phase. LoadAd must run before a round, because it computes canDepth and
 * canNetFish and places either a treasure box or a boss.
 */
using UnityEngine;
using System.Collections.Generic;

public class BgMove_NewMap : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other components reach the single live instance through this field.
    /// </summary>
    public static BgMove_NewMap Instence = null;

    [Tooltip("移动速度")]
    public float moveSpeed = 1.0f;

    [Tooltip("开始的位置")]
    public Vector3 startPst = new Vector3(0f, 1846, 0);

    [Tooltip("背景")]
    public RectTransform m_bg;

    [Tooltip("深度文本")]
    public UnityEngine.UI.Text m_DepthTest;

    [Tooltip("回走")]
    public bool isBack;

    /// <summary>
    /// Background y minus 1100, in position units; for example y = 4600 gives dis = 3500, which
    /// reads as 35 m.
    /// </summary>
    [Tooltip("当前距离")]
    public float dis;

    /// <summary>
    /// Maximum depth in metres, overwritten by LoadAd at the start of each round.
    /// </summary>
    [Tooltip("可以下沉多少")]
    public int canDepth = 30;

    [Tooltip("可以网几条鱼")]
    public int canNetFish = 3;

    [Tooltip("UI")]
    public UI_GameController_NewMap m_UI_GameController_NewMap;

    //回走加速度
    public int BGAddSpeed = 20;

    //深度回走速度
    public int BgSpeed = 20;
    //正常下沉速度
    public int StartSpeed = 50;

    /// <summary>
    /// Extra fall per frame during the return. It grows by 3 each moving frame while IsAddSpeed is
    /// set, so the step goes 17, 20, 23 and so on.
    /// </summary>
    float GouHuiAddSpeed = 0;

    public bool IsAddSpeed = false;

    public bool IsStop = false;
      
    //是否可以拖动
    public bool IsCanControllerDrag = false;

    /// <summary>
    /// Base fall per frame during the return: 14, or 2.8 while a boss is caught.
    /// </summary>
    float m_backSpeed = 0;

    //深度文本对象
    public GameObject m_DepthTextObj;

    [Tooltip("到底后计时")]
    public float timer = 0;

    public bool IsLengthAdd = false;

    public bool IsLengthDown = false;

    public bool IsReturnCenter = false;

    

    public float downTimer = 0;

    //boss时宝箱和怪鱼的显示
    public GameObject m_Box;

    public Vector3 m_BoxPst;

    public GameObject m_ShouZhiYinObj;

    public bool m_IsShowDragFinger = false;

    private void Awake()
    {
        Instence = this;
    }

    // Use this for initialization
    void Start () 
    {
        // Cached once here; BackGroundMove reads isStart through this reference every frame.
        m_UI_GameController_NewMap = UI_GameController_NewMap.Instence;

        ResetData();
    }

    public void ResetData()
    {
        isBack = false;

        dis = 0;

        IsLengthAdd = false;

        GouHuiAddSpeed = 0;

        IsAddSpeed = false;

        IsCanControllerDrag = false;

        IsLengthAdd = false;

        IsLengthDown = false;

        IsReturnCenter = false;

        m_IsShowDragFinger = false;

        startPst = new Vector3(0f, 1846, 0);

        // Restores the normal return speed, because catching a boss scales it down during the
        // previous round.
        m_backSpeed = 14;

        m_DepthTextObj.SetActive(false);
    }
	
    public List<GameObject> m_bossList = new List<GameObject>();

	// Update is called once per frame
	void Update ()
    {
        BackGroundMove();
    }

    void BackGroundMove()
    {
        // Movement is per frame and not scaled by Time.deltaTime, so sink and return speeds change
        // with the frame rate.
        if (m_UI_GameController_NewMap.isStart)
        {
            // Float division: dis = 2950 gives 29.5, which is still below a canDepth of 30.
            if (dis/100 < canDepth )
            {
                // Counts frames, not seconds.
                downTimer++;

                Down();
            }   
            else
            {
                if (isBack)
                {
                    m_DepthTextObj.SetActive(false);

                    timer += Time.deltaTime;

                    // Thresholds are checked from the highest y down, so as the background falls
                    // past 1540 and then 1000, IsLengthDown turns on before the player is shown
                    // again.
                    if (m_bg.transform.localPosition.y < 1000)
                    {
                        m_UI_GameController_NewMap.ShowPlayer();

                        m_ShouZhiYinObj.SetActive(false);

                        IsReturnCenter = true;
                    }

                    if (m_bg.transform.localPosition.y <= 1540)
                    {
                        IsLengthDown = true;

                        m_UI_GameController_NewMap.SetXianAndGouPansent(true);
                    }

                    if (m_bg.transform.localPosition.y > 386)
                    {
                        m_backSpeed = 14;

                        // A caught boss cuts each step to 14 * 0.2 = 2.8, so the climb back takes
                        // five times as many frames.
                        if (Gou.Instence.m_isCatchBoss == 1)
                        {
                            m_backSpeed *= 0.2f;

                            IsReturnCenter = true;
                        }

                        if (IsAddSpeed)
                        {
                            m_ShouZhiYinObj.SetActive(false);

                            // While IsStop is set, neither the position nor GouHuiAddSpeed
                            // changes, so the climb pauses without losing its built-up speed.
                            if (IsStop == false)
                            {
                                GouHuiAddSpeed += 3;

                                m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - m_backSpeed - GouHuiAddSpeed, 0);
                            }
                        }
                        else
                        {
                            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y - m_backSpeed, 0);
                        }
                    }
                    else
                    {
                        m_ShouZhiYinObj.SetActive(false);

                        // Snaps to exactly 386 instead of stepping past it, then clears isStart so
                        // the next frame takes the resting branch.
                        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);

                        m_UI_GameController_NewMap.isStart = false;
                    }
                }
                else
                {
                    // Runs every frame until isBack becomes true, so several calls are queued
                    // during the 0.2 s; ComeBack cancels the rest when the first one fires.
                    Invoke("ComeBack", 0.2f);

                    m_IsShowDragFinger = true;
                }
            }  
        }
        else
        {
            // Outside a round, the background is pinned each frame at 386, the same rest position
            // where the return ends.
            m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, 386, 0);
        }
    }
    
    //下沉
    void Down()
    {
        m_bg.transform.localPosition = new Vector3(m_bg.transform.localPosition.x, m_bg.localPosition.y + BgSpeed, 0);
        
        // The background starts at 386, so the depth stays at or below zero until y passes 1100,
        // and SetSpeed leaves BgSpeed unchanged until then.
        if (m_bg.transform.localPosition.y >= 1000)
        {
            m_UI_GameController_NewMap.SetXianAndGouPansent(false);

            IsLengthAdd = true;
        }

        if (m_bg.transform.localPosition.y >= 1540)
        {
            m_UI_GameController_NewMap.SetCanvasParent();
        }

        // Recomputed after every step; BackGroundMove compares it with canDepth on the next frame.
        dis = m_bg.localPosition.y - 1100;

        SetSpeed();
    }

    /// <summary>
    /// Pauses the return for 0.6 s; SetNotStop then plays a sound and resumes the movement.
    /// </summary>
    public void SetStopBgMove()
    {
        IsStop = true;

        IsReturnCenter = true;

        Invoke("SetNotStop", 0.6f);
    }

    void SetNotStop()
    {
        VoiceContorller.Instence.PlayJuanXian();

        IsStop = false;
    }
    
    void SetSpeed()
    {
        if (dis > 0)
        {
            ShowDepth();

            // Three stages: 123 units per frame for the first 5 m, 40 for the last 5 m, and a
            // fixed middle speed in between. For canDepth = 40 the middle speed is (40 − 10) * 100
            // / 20 = 150; for canDepth = 60 the deeper branch gives (60 − 10) * 100 / 40 = 125.
            if (canDepth <= 50)
            {
                if ((dis/100) < 5)
                {
                    BgSpeed = 123;
                }
                else
                {
                    if (canDepth - (dis / 100) <= 5)
                    {
                        BgSpeed = 40;
                    }
                    else
                    {
                        BgSpeed = (canDepth - 10)*100 / 20;
                    }
                }
            }
            else
            {
                if ((dis/100) < 5)
                {
                    BgSpeed = 123;
                }
                else
                {
                    if (canDepth - (dis / 100) <= 5)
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
    }

    void ComeBack()
    {
        // Clears the duplicate ComeBack calls queued by BackGroundMove on the frames before this
        // one fired.
        CancelInvoke("ComeBack");

        isBack = true;

        IsLengthAdd = false;

        m_DepthTextObj.SetActive(false);
        
        Gou.Instence.SetBoxCollider(true);

        m_UI_GameController_NewMap.m_PerfactTx.SetActive(false);

        // The finger hint appears only if m_IsShowDragFinger is still true after 1 s; the return
        // branches clear the hint object, and ResetData clears the flag.
        Invoke("ShowDragZhiYin", 1f);
    }

    void ShowDragZhiYin()
    {
        if (m_IsShowDragFinger == true)
        {
            m_ShouZhiYinObj.SetActive(true);
        }
    }

    void ShowDepth()
    {
        IsCanControllerDrag = true;

        m_DepthTest.gameObject.SetActive(true);

        // The cast applies to dis before the integer division, so dis = 1234.7 becomes 1234 / 100
        // = 12, shown as "-12米".
        m_DepthTest.text = "-" + (int)dis / 100 + "米"; 
    }

	/// <summary>
	/// 准备下网
	/// </summary>
	/// <param name="depth">Depth.</param>
	public void  LoadAd(int depth)
	{
        //设置船的

        GameElementDataTableInfo info = new GameElementDataTableInfo();

        info = LoadGameConfigDB.Instance.GetElementInfo(PlayerAccountDB_NewMap.GetTheCoreMapCurrentBoatId);

        // Example: depth level 3, depth = 5 and a boat with AddLength 10 give 30 + 20 + 5 + 10 =
        // 65 m.
        canDepth = 30+(PlayerAccountDB_NewMap.GetTheCoreMapDepthLevel - 1) * 10 + depth + info.AddLength;

        AchiveTaskSaveDB_NewMap.SetCanDepth_NewMap(canDepth);

        // Starts at 3 nets at net level 1, then adds one per level above 1 plus the boat's
        // AddStrength.
        canNetFish = 3 + PlayerAccountDB_NewMap.GetTheCoreMapNetLevel - 1 + info.AddStrength;

        m_UI_GameController_NewMap.FishRodAddCoin = info.AddCoinRate;

        //设置任务
        if (GameConTask.Instence.m_TaskEnum == TaskEnum.AllDepthCount)
        {
            GameConTask.Instence.CurrentFirstTaskFinishCount += canDepth;

            GameConTask.Instence.CheckTaskRate();
        }

        //宝箱现实在半格地图的显示

        int random = UnityEngine.Random.Range(-260, 260);

        // x falls in −260..259, because the int form of Random.Range excludes its upper bound. y
        // sits 500 units below the deepest reachable point, for example −7000 for canDepth = 65.
        m_BoxPst = new Vector3(random, -canDepth * 100 - 500, 0);

        // When a boss is pending but at another position, neither BossShow nor CheckBoxShow runs,
        // so m_Box keeps whatever state it had.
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

    //检查是否生成宝箱

    public void CheckBoxShow()
    {
        // The chance is a percentage: level 11 gives 5 + 10 * 0.2 = 7, so a roll of 0–6 out of
        // 0–99 shows the box, about 7%. The box can appear only after more than 20 games played.
        float boxRate = 5f + (PlayerAccountDB_NewMap.GetBoxShowLevel - 1) * 0.2f;

        int random = UnityEngine.Random.Range(0, 100);

        if (random < boxRate && PlayerAccountDB.GetPlayGameCount > 20)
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

        GameObject boss = m_bossList[0];

        // Boss id 701 uses the first entry and any other id uses the second, so m_bossList needs
        // at least two entries.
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

        // Clears the pending boss flag and the interval count once the boss is placed, so the next
        // LoadAd goes back to the box check.
        PlayerAccountDB.SetcurrentHaveBoss(0);

        PlayerAccountDB.SetIntervalGameCountBoss(0);

        LoadGameConfigDB.Instance.NotHaveBoss();
    }
    
}
