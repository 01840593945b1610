/*
 * Turns pointer drags into horizontal movement of a target transform. Start places the target on
 * m_lastRP and starts an input poll every 0.02 s, choosing InputDrag or InputDrag_NewMap once from
 * the stored map index. The two polls differ only in which background singleton they read flags
 * from and write the drag-finger flag to. When the button goes down, a poll records the pointer's
 * world position and the target's position. While the button is held, it offsets the target by the
 * pointer's horizontal travel times m_sensitivity, clamped to ±DragShopBg width.
 */
using UnityEngine;

///<summary> 鱼竿控制 </summary> 
public class  SimplePlayerCtrl : MonoBehaviour {

    /// <summary>
    /// Converts screen pointer positions to world points; the x difference between two such points
    /// is the drag distance.
    /// </summary>
    public Camera m_cam;
    public RopePoint m_lastRP;
    /// <summary>
    /// The transform the drag moves; the clamp limits its local x.
    /// </summary>
    public Transform m_targetTran;

    public Transform m_PicturePst;
    public Animator  m_FishAnimator;
    public Vector3 LastDownPst;
    private int targetAngle;//鱼竿开始的角度
    public GameObject m_ShouObj;
     
    /// <summary>
    ///  负责把最终瞄准的位置插值过去的速度，理论上应该是个匀速的值
    /// </summary>
    public float m_speed = 10;

    /// <summary>
    ///  拖动灵敏度
    /// </summary>
    public float m_sensitivity =  2.5f;


    /// <summary>
    /// 鼠标拖动（空间坐标）
    /// </summary>
    private Vector3 m_pickPos_mouse = Vector3.zero;

    /// <summary>
    /// 本来的世界坐标,在鼠标控制的距离，平移到角色控制这边来修改
    /// </summary>
    private Vector3 m_targetPickPos = Vector3.zero;

    /// <summary>
    /// Held at the last check: the frame of the press itself may fall between two checks.
    /// </summary>
    private bool m_isPressed;

	// Use this for initialization
	void Start () {
        // The target starts on the rope node, so the first drag measures from there.
        this.m_targetTran.position = this.m_lastRP.transform.position;
        // Both polls are cancelled before one is started, so only the chosen poll runs.
        CancelInvoke("InputDrag");
        CancelInvoke("InputDrag_NewMap");
        if (PlayerAccountDB.GetcurrentPlayerPst==0)
        {
            InvokeRepeating("InputDrag", 0, 0.02f);
        }
        else
        {
            InvokeRepeating("InputDrag_NewMap", 0, 0.02f);
        }
    }
    void InputDrag()
    {
        // isDown is true only on the first poll that sees the button held after a poll that saw it
        // released. m_isPressed is updated straight after, so the next poll compares against this
        // one.
        bool isDown = Input.GetMouseButton(0) && !m_isPressed;
        m_isPressed = Input.GetMouseButton(0);
        if (BgMove.Instence != null)
        {
            // Exits while the boss flag is 1. m_isPressed has already been updated, so a press
            // that began during this state is not seen as a new press afterwards.
            if (Gou.Instence.m_isCatchBoss == 1)
            {
                return;
            }
            //回到中心的时候 不让滑动
            if (BgMove.Instence.IsReturnCenter == false)
            {
                if (isDown)
                {
                    // Anchors the drag: later moves are measured from this pointer point and this
                    // target position, so the target shifts relative to them instead of jumping to
                    // the pointer.
                    this.m_pickPos_mouse = this.m_cam.ScreenToWorldPoint(Input.mousePosition);
                    this.m_targetPickPos = this.m_targetTran.localPosition;
                }
                if (Input.GetMouseButton(0))
                {
                    Vector3 tran2d = this.m_cam.ScreenToWorldPoint(Input.mousePosition) - this.m_pickPos_mouse;

                    //点击到鱼竿消失
                    m_ShouObj.SetActive(false);

                    // Example: anchor x 1, pointer moved 2 world units right, sensitivity 2.5, so
                    // x = 1 + 5 = 6 before clamping.
                    float x = (this.m_targetPickPos.x + tran2d.x * m_sensitivity);
                    // z is forced to 0.
                    this.m_targetTran.localPosition = new Vector3(x, this.m_targetTran.localPosition.y, 0);

                    //已经移动鱼竿了 把手指去掉
                    BgMove.Instence.m_IsShowDragFinger = false;

                   
                    //控制一下左右的范围

                    Vector3 vVector3 = m_targetTran.localPosition;

                    float wid = DragShopBg.Instence.Width;

                    // With a width of 4, x = 6 is clamped to 4 and x = -5 to -4.
                    if (vVector3.x < -wid)
                    {
                        vVector3.x = -wid;
                    }
                    if (vVector3.x > wid)
                    {
                        vVector3.x = wid;
                    }

                    m_targetTran.localPosition = vVector3;
                   
                }
                else
                {
                    targetAngle = 0;
                }

            }

        
        }
    }


    void InputDrag_NewMap()
    {
        // Mirrors InputDrag step for step, reading and writing BgMove_NewMap instead of BgMove.
        bool isDown = Input.GetMouseButton(0) && !m_isPressed;
        m_isPressed = Input.GetMouseButton(0);
        if (BgMove_NewMap.Instence != null)
        {
            if (Gou.Instence.m_isCatchBoss == 1)
            {
                return;
            }
            //回到中心的时候 不让滑动
            if (BgMove_NewMap.Instence.IsReturnCenter == false)
            {
                if (isDown)
                {
                    this.m_pickPos_mouse = this.m_cam.ScreenToWorldPoint(Input.mousePosition);
                    this.m_targetPickPos = this.m_targetTran.localPosition;
                }
                if (Input.GetMouseButton(0))
                {
                    Vector3 tran2d = this.m_cam.ScreenToWorldPoint(Input.mousePosition) - this.m_pickPos_mouse;

                    //点击到鱼竿消失
                    m_ShouObj.SetActive(false);

                    float x = (this.m_targetPickPos.x + tran2d.x * m_sensitivity);
                    this.m_targetTran.localPosition = new Vector3(x, this.m_targetTran.localPosition.y, 0);

                    //已经移动鱼竿了 把手指去掉
                    BgMove_NewMap.Instence.m_IsShowDragFinger = false;


                    //控制一下左右的范围

                    Vector3 vVector3 = m_targetTran.localPosition;

                    float wid = DragShopBg.Instence.Width;

                    if (vVector3.x < -wid)
                    {
                        vVector3.x = -wid;
                    }
                    if (vVector3.x > wid)
                    {
                        vVector3.x = wid;
                    }

                    m_targetTran.localPosition = vVector3;


                }
                else
                {
                    targetAngle = 0;
                }

            }

        }
    }

}
