/*
 * Controls the shop scene's background panel and its purchase frame. Awake stores the instance in
 * Instence, and Start calls GetScreenSize to derive the panel's half-size and some
 * per-aspect-ratio limits. PstLateUpdate, ControllerAngle and ControllerPlayMove share isDrag,
 * angle, playerPst and MouseStartPst. Each one eases or tilts BgPanel toward a pointer or target,
 * clamps its local x to ±Width and its tilt to ±15°. Each one resets the panel whenever
 * BgMove.Instence disallows dragging. The button handlers load scenes by name or hide the purchase
 * frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DragShopBg : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so the most recently awoken instance replaces any earlier one.
    /// </summary>
    public static DragShopBg Instence=null;
    bool isDrag;
    [Tooltip("鱼购买框")]
    public GameObject ShowKuang;
    [Tooltip("当前主角名字文本")]
    public Text FishNameText;

    [Tooltip("不能买遮罩")]
    public GameObject BugFishZheZhao;
    [Tooltip("不能买需要跳转的遮罩")]
    public GameObject NeedUrlZheZhao;
    [Tooltip("开始游戏遮罩")]
    public GameObject StartGameBtn;

    [Tooltip("开始游戏")]
    public GameObject StartGame;

    [Tooltip("购买角色位置")]
    public Transform ShowFishTransfrom;
    [Tooltip("购买角色")]
    public GameObject ShowFish;

    [Tooltip("金币购买角色")]
    public GameObject CoinBg;
    [Tooltip("需要金币文本")]
    public Text NeedCoinText;

    [Tooltip("特殊金币购买角色")]
    public GameObject SpecailCoinBg;
    [Tooltip("需要特殊金币数量文本")]
    public Text NeedSpecailCoinText;

    [Tooltip("其他条件获得角色")]
    public GameObject OtherBg;
    [Tooltip("获取角色条件描述")]
    public Text FishNeedText;
    [Tooltip("获取角色条件进展文本")]
    public Text CurrentFinishText;

    private void Awake()
    {
        Instence = this;
    }
    private void Start()
    {
        GetScreenSize();
    }

    /// <summary>
    /// Moves ShowFish under ShowFishTransfrom and resets its local position, rotation and scale, so
    /// it sits exactly on that slot whatever parent or transform it had before.
    /// </summary>
    public void SetShowFishPst()
    {
        ShowFish.transform.SetParent(ShowFishTransfrom);
        ShowFish.transform.localPosition = Vector3.zero;
        ShowFish.transform.localEulerAngles = Vector3.zero;
        ShowFish.transform.localScale = Vector3.one;
    }

    public Vector3 PlayerMoveDiec;

    /// <summary>
    /// GetScreenSize overwrites only some of these limits for each aspect ratio; the rest keep
    /// their inspector values.
    /// </summary>
    public float LeftMax;
    public float RightMax;
    public float TopMax;
    public float BottemMax;


    /// <summary>
    /// Half of m_UIPanelTra's width, set by GetScreenSize; the movement routines clamp BgPanel's
    /// local x to ±Width.
    /// </summary>
    public float Width;
    private float Height;

    Vector3 MouseStartPst;

    private float Dis;
    
    public RectTransform BgPanel;


    public Transform gouAndXian;

    public Vector3 playerPst;


    Vector3 targetDir;  // 玩家要朝向的方向  
    float angle;  // 玩家朝向的方向和目标方向之间的夹角  
    public RectTransform m_UIPanelTra;

    private float whithPro;
    private float heightPro;

    public Vector3 ScreenPst;
    /// <summary>
    /// Reads m_UIPanelTra.rect, so the canvas layout must already be built. Height and Width become
    /// half-sizes, and whithPro/heightPro are panel units per screen pixel. ScreenPst is the screen
    /// centre from integer halves, so a 1081-pixel width gives 540.
    /// </summary>
    public void GetScreenSize()
    {
        this.Width = m_UIPanelTra.rect.width / 2;
        this.Height = m_UIPanelTra.rect.height / 2;

        this.whithPro = m_UIPanelTra.rect.width / Screen.width;
        this.heightPro = m_UIPanelTra.rect.height / Screen.height;

        ScreenPst = new Vector3(Screen.width / 2, Screen.height / 2, 0);


        // Rounded to one decimal before the exact compares. A 1080×1920 panel gives 960/540 ≈ 1.78
        // → 1.8, which falls to the last branch; only a panel about twice as wide as tall reaches
        // the 0.5 case.
        float currnetPro = (float)System.Math.Round(Height / Width, 1);

        if(currnetPro==0.5f)
        {
            this.TopMax = -1100f;
            this.LeftMax = -121f;
        }
        else if (currnetPro == 0.6f)
        {
            this.RightMax = 350f;
            this.LeftMax = 17f;
        }
        else
        {
            this.RightMax = 460f;
            this.LeftMax = 22f;
        }
    }

    private Vector3 TargetPst;
    private float CallCount;
    public Transform m_target;

    /// <summary>
    /// Each call moves BgPanel 30% of the remaining way toward TargetPst and snaps it once within
    /// 0.2 units. It then clamps x to ±Width and tilts the panel toward TargetPst.
    /// </summary>
    private void PstLateUpdate()
    {
        if (BgMove.Instence == null)
        {
            return;
        }

        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {
                BgPanel.localPosition = Vector3.Lerp(BgPanel.localPosition, TargetPst, 0.3f);

                if (Vector3.Distance(BgPanel.localPosition, TargetPst) < 0.2f)
                {
                    BgPanel.localPosition = TargetPst;
                }



                // Taken before the clamp below, so the tilt direction uses the eased but unclamped
                // x.
                playerPst = new Vector3(BgPanel.localPosition.x, 100, 0);

                if (BgPanel.localPosition.x > Width)
                {
                    BgPanel.localPosition = new Vector3(Width, BgPanel.localPosition.y, 0);
                }
                else if (BgPanel.localPosition.x < -Width)
                {
                    BgPanel.localPosition = new Vector3(-Width, BgPanel.localPosition.y, 0);
                }


                targetDir = TargetPst - playerPst;   // 点击屏幕的方向  
                Debug.Log(targetDir + "//////");


                // Vector3.Angle is unsigned (0–180). Straight up gives 90 → angle 0; (1,1) gives
                // 45 → 45, clamped to 15; (-1,1) gives 135 → -45 → -15. Straight down also gives
                // 0.
                angle = 90 - Vector3.Angle(Vector3.right, targetDir); // 两个方向之间的夹角，大于90度往左转，反之往右转  
                Debug.Log(angle + "*********");

                if (angle > 15)
                {
                    angle = 15f;
                }

                if (angle < -15)
                {
                    angle = -15f;
                }

                BgPanel.localEulerAngles = new Vector3(0, 0, angle);
            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // While BgMove disallows dragging, the panel is held level at the fixed local position
            // (3, 0, 100) on every call.
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }
    }

    /// <summary>
    /// Clamps the stored tilt to ±15°. When the pointer's x has not changed since the previous
    /// call, the tilt decays 0.2° per call toward zero, so 1.0° reaches 0 after five still calls.
    /// </summary>
    private void ControllerAngle()
    {
        if (BgMove.Instence == null)
        {
            return;
        }

        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {
                if (angle > 15)
                {
                    angle = 15f;
                }

                if (angle < -15)
                {
                    angle = -15f;
                }
                Dis = Input.mousePosition.x - MouseStartPst.x;

                if (Dis == 0)
                {
                    if (angle > 0)
                    {
                        angle -= 0.2f;
                        if (angle <= 0)
                        {
                            angle = 0;
                        }
                    }
                    else if (angle < 0)
                    {
                        angle += 0.2f;
                        if (angle >= 0)
                        {
                            angle = 0;
                        }
                    }


                }

                BgPanel.localEulerAngles = new Vector3(0, 0, angle);


                // CallCount goes 1, 2 and is reset on 2, so SetPst runs on every second dragging
                // call.
                CallCount++;


                // Stored after Dis is computed, so Dis always compares against the pointer
                // position of the previous call.
                MouseStartPst = Input.mousePosition;

                if (CallCount == 2)
                {
                    SetPst();
                    CallCount = 0;
                }

                playerPst = new Vector3(BgPanel.localPosition.x, 960, 0);
            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }
    }

    /// <summary>
    /// Turns the pointer's screen x into panel coordinates by subtracting Width; with Width 540, a
    /// pointer at x 800 targets 260. It eases BgPanel 20% toward that target, snaps within 0.2 and
    /// clamps to ±Width.
    /// </summary>
    private void ControllerPlayMove()
    {
        if (BgMove.Instence == null)
        {
            return;
        }

        if (BgMove.Instence.IsCanControllerDrag)
        {
            if (isDrag)
            {

                BgPanel.localPosition = Vector3.Lerp(BgPanel.localPosition, new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0), 0.2f);

                if (Vector3.Distance(BgPanel.localPosition, new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0)) < 0.2f)
                {
                    BgPanel.localPosition = new Vector3(MouseStartPst.x - Width, BgPanel.localPosition.y, 0);
                }

                if (BgPanel.localPosition.x > Width)
                {
                    BgPanel.localPosition = new Vector3(Width, BgPanel.localPosition.y, 0);
                }
                else if (BgPanel.localPosition.x < -Width)
                {
                    BgPanel.localPosition = new Vector3(-Width, BgPanel.localPosition.y, 0);
                }





                // playerPst still holds the panel x stored at the end of the previous call, so the
                // tilt follows the pointer relative to where the panel was one call earlier.
                targetDir = new Vector3(MouseStartPst.x - Width, MouseStartPst.y - Height, 0) - playerPst;   // 点击屏幕的方向  
                Debug.Log(targetDir + "//////");


                angle = 90 - Vector3.Angle(Vector3.right, targetDir); // 两个方向之间的夹角，大于90度往左转，反之往右转  
                Debug.Log(angle + "*********");

                if (angle > 15)
                {
                    angle = 15f;
                }

                if (angle < -15)
                {
                    angle = -15f;
                }

                BgPanel.localEulerAngles = new Vector3(0, 0, angle);


                playerPst = new Vector3(BgPanel.localPosition.x, 0, 0);
            }
            else
            {
                BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            }
        }
        else
        {
            BgPanel.localEulerAngles = new Vector3(0, 0, 0);
            BgPanel.localPosition = new Vector3(3, 0, 100);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    /// <summary>
    /// Loads Level_Shop by name, which requires that scene to be in the build settings.
    /// </summary>
    public void ReturnBtn()
    {
        SceneManager.LoadScene("Level_Shop");
    }

    /// <summary>
    /// Only hides the purchase frame; no other state changes.
    /// </summary>
    public void TuichuKuang()
    {
        ShowKuang.SetActive(false);
    }

    public void ClickStartBtn()
    {

        SceneManager.LoadScene("MainScene");
    }



    public void ClickZheZhao()
    {

    }


	/// <summary>
	/// Records the panel's current x with a fixed y of 18 as the reference point that tilt
	/// directions are measured from.
	/// </summary>
	public void SetPst()
	{
        playerPst = new Vector3(BgPanel.localPosition.x, 18, 0);
    }
}
