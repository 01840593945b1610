/*
 * One row of the level-select list: it shows a level's number, task description, reward and
 * progress, and switches its icons through four states set by On_Close, On_Open, On_Finish and
 * On_FinishAndGot. Panel_SelectLevel calls SetLevelText first, which stores the panel and the task
 * data, and then calls one state method; the state methods read that stored task data. Claiming
 * the reward in the claimable state writes the claim and progress resets to PlayerAccountDB, then
 * asks the panel to recompute every row's state.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevelCell : MonoBehaviour
{
    /// <summary>
    /// Level number given by SetLevelText; it is also the ID used to fetch the task row.
    /// </summary>
    public int levelID = 0;

    /// <summary>
    /// 为了弄这个状态，我弄出了一大堆UI事件
    /// 1.可以领奖的事件
    /// 2.刚达到关卡要求，但没有完成
    /// 3.已经领奖的事件
    /// 4.还未解锁事件
    /// </summary>
    public int m_StateOpen = 0;//0没开始 1开始 2完成 3领取

    /// <summary>
    /// 大业务逻辑
    /// </summary>
    private Panel_SelectLevel bo = null;

    /// <summary>
    /// 等级显示
    /// </summary>
    public Text m_idText;
    /// <summary>
    /// 描述
    /// </summary>
    public Text m_TastDirction;
    /// <summary>
    /// 一块钱
    /// </summary>
    public Text m_CoinText;
    /// <summary>
    /// 2块钱
    /// </summary>
    public Text m_Coin2Text;
    /// <summary>
    /// 任务一
    /// </summary>
    public Text m_ProgressText1;
    /// <summary>
    /// 任务二
    /// </summary>
    public Text m_ProgressText2;
    /// <summary>
    /// 可以领取图标
    /// </summary>
    [Tooltip("任务完成")]
    public GameObject m_CanGetImageObj;
    /// <summary>
    /// 已经领取
    /// </summary>
    [Tooltip("已经领取")]
    public GameObject m_GotImageObj;
    /// <summary>
    /// 解锁未完成
    /// </summary>
    [Tooltip("解锁未完成")]
    public GameObject m_NotFinishImageObj;
    /// <summary>
    /// 进度条父物体
    /// </summary>
    [Tooltip("进度条")]
    public GameObject m_ProgressObj;
    /// <summary>
    /// Progress bar position; SetLevelText sets its x to the panel's youPstx or zuoPstx and its y
    /// to -32.
    /// </summary>
    public RectTransform m_proPst;
    /// <summary>
    /// 第一条鱼
    /// </summary>
    [Tooltip("进度条第一条鱼")]
    public Image m_firtImage;
    /// <summary>
    /// 第二条鱼
    /// </summary>
    [Tooltip("进度条第二条鱼")]
    public Image m_SecoendImage;


    /// <summary>
    /// 任务信息
    /// </summary>
    private GameTaskDataTableInfo Info = new GameTaskDataTableInfo();

    // Use this for initialization
    void Start()
    {

    }

    public void ClickGetAward()
    {
        VoiceContorller.Instence.PlayDianjiBtn();

        // Only state 2, set by On_Finish, pays out; clicks in other states just play the sound.
        if (m_StateOpen == 2)
        {
            // Setting TaskGot to 1 makes FillLevel_Check show this level as claimed and open the
            // next one.
            PlayerAccountDB.SetTaskGot(1);
            PlayerAccountDB.SetFristFinishTaskCount(0);
            PlayerAccountDB.SetSecondFinishTaskCount(0);
            GameConTask.Instence.SetTaskText();
            // Passes this level's AwardCoinCount to SetAllCoin before the coin displays refresh.
            PlayerAccountDB.SetAllCoin(Info.AwardCoinCount);

            UI_GameController.Instence.SetTextNumber();
            UI_GameController.Instence.SetDownCoin();


            // bo is set only by SetLevelText, which must have run first.
            bo.FillLevel_Check();
        }
       
    }

    public void SetLevelText(Panel_SelectLevel pbo, int level,int zuo,int you)
    {
        levelID = level;
        if (m_idText != null)
        {
            m_idText.text = level + ".";
        }

        bo = pbo;

        // Task data is fetched only during the panel's first fill; later calls reuse the Info
        // already held. A level with no task row gets a new, default GameTaskDataTableInfo.
        if (bo.count == 0)
        {
            Info = LoadGameConfigDB.Instance.GetTaskInfo(levelID);
        }


        //显示Icon
        if (Info.m_FirstFishSprite != null)
        {
            m_firtImage.sprite = Info.m_FirstFishSprite;
            m_firtImage.gameObject.SetActive(true);
            // The bar sits at youPstx when a first-fish icon is shown and at zuoPstx when it is
            // hidden.
            m_proPst.localPosition = new Vector3(you, -32, 0);
        }
        else
        {
            m_firtImage.gameObject.SetActive(false);
            m_proPst.localPosition = new Vector3(zuo, -32, 0);
        }

        if (Info.m_SecondFishSprite != null)
        {
            m_SecoendImage.sprite = Info.m_SecondFishSprite;
            m_SecoendImage.gameObject.SetActive(true);
        }
        else
        {
            m_SecoendImage.gameObject.SetActive(false);
        }


        string awardCoin = string.Empty;
        // Integer division: 2500 shows as 2k, 1000 as 1k and 999 as 999. A negative count such as
        // -2500 gives -2, which is not above 0, so it shows in full.
        if (Info.AwardCoinCount/1000>0)
        {
            awardCoin = Info.AwardCoinCount / 1000 + "k";
        }
        else
        {
            awardCoin = Info.AwardCoinCount.ToString();
        }

        // Both coin texts always show the same string.
        m_CoinText.text = awardCoin;
        m_Coin2Text.text = awardCoin;
        
       
    }

    /// <summary>
    /// 刚刚解锁
    /// </summary>
    public void On_Open()
    {
        m_StateOpen = 1;
        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(true);
        }

        Debug.Log(Info.IsNeedSave + "***" + levelID);
        // On_Open shows the progress object whether or not the task saves progress; On_Finish
        // shows it only when IsNeedSave is set.
        if (m_ProgressObj != null)
        {
            Debug.Log("显示鱼图");
            m_ProgressObj.SetActive(true);
        }

        // Progress reads as {done/needed}, for example {3/10}, and a task that is not double-fish
        // clears the second line. When IsNeedSave is false, both lines keep their earlier text.
        if (Info.IsNeedSave)
        {
            if(Info.m_TaskEnum == TaskEnum.DoubleFishAllCount)
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = "{" + PlayerAccountDB.GetSecondFinishTaskCount + "/" + Info.SecondNeedFinishTaskCount + "}";
            }
            else
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = string.Empty;
            }
          
        }

        m_TastDirction.text = Info.EnDirection;
    }

    /// <summary>
    /// 刚刚完成
    /// </summary>
    public void On_Finish()
    {
        m_StateOpen = 2;


        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(true);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (Info.IsNeedSave)
        {
            if (m_ProgressObj != null)
            {
                m_ProgressObj.SetActive(true);
            }

            if (Info.m_TaskEnum == TaskEnum.DoubleFishAllCount)
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = "{" + PlayerAccountDB.GetSecondFinishTaskCount + "/" + Info.SecondNeedFinishTaskCount + "}";
            }
            else
            {
                m_ProgressText1.text = "{" + PlayerAccountDB.GetFristFinishTaskCount + "/" + Info.FristNeedFinishTaskCount + "}";
                m_ProgressText2.text = string.Empty;
            }

           
        }

        m_TastDirction.text = Info.EnDirection;
    }

    /// <summary>
    /// 刚刚领取
    /// </summary>
    public void On_FinishAndGot()
    {
        m_StateOpen = 3;

        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(true);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        // Claimed rows hide progress entirely but still show the description.
        if (m_ProgressObj != null)
        {
            m_ProgressObj.SetActive(false);
        }

   

        m_TastDirction.text = Info.EnDirection;
    }

    /// <summary>
    /// 刚刚锁住
    /// </summary>
    public void On_Close()
    {
        m_StateOpen = 0;

        if (m_GotImageObj != null)
        {
            m_GotImageObj.SetActive(false);
        }

        if (m_NotFinishImageObj != null)
        {
            m_NotFinishImageObj.SetActive(false);
        }

        if (m_CanGetImageObj != null)
        {
            m_CanGetImageObj.SetActive(false);
        }

        if (m_ProgressObj != null)
        {
            m_ProgressObj.SetActive(false);
        }

      

        // Locked rows hide the task description behind a placeholder.
        m_TastDirction.text = "???";
    }
}
