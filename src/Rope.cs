/*
 * Animates a fishing line. When enabled, it resets the moving node, links the first two child
 * nodes into a chain of RopePointToBase with falling speeds, and starts UpdatePst repeating every
 * 0.01 s. Each tick redraws the LineRenderer from the child positions, then moves m_tra according
 * to flags on BgMove or BgMove_NewMap, chosen by the stored current map index. The line is lowered
 * to local y -800 while length is added and raised back to 0 when retracting, and its x steps
 * toward the centre by 7 units per tick.
 */
using System.Collections.Generic;
using UnityEngine;


public class Rope : MonoBehaviour
{

    /// <summary>
    /// Set in Awake to the instance that woke most recently.
    /// </summary>
    public static Rope Instence = null;

    /// <summary>
    /// 鱼竿控制组件
    /// </summary>
    public SimplePlayerCtrl m_ctrl;
    /// <summary>
    /// 本节点的Transform组件
    /// </summary>
    public Transform m_tra;
    /// <summary>
    /// 绘制绳子线的Line Renderer组件
    /// </summary>
    public LineRenderer m_line;
    /// <summary>
    /// 下面的绳子节点
    /// </summary>
    public RopePointToBase rp;
    /// <summary>
    /// 钓钩绑定的节点
    /// </summary>
    public RopePointBase m_firstRp1;
    /// <summary>
    /// 鱼线绑定的节点
    /// </summary>
    public RopePointBase m_fishiPoint;
    /// <summary>
    /// 鱼竿绑定的的节点
    /// </summary>
    public Transform m_fishTran;
    /// <summary>
    /// 节点之间的间隔距离（世界距离）
    /// </summary>
    public float m_genStepDist = 1f;
    /// <summary>
    /// 一共有多少个节点
    /// </summary>
    public float m_rpCount = 16f;
    /// <summary>
    /// 节点的速度递减因子
    /// </summary>
    public float m_stepSpeedScale = 0.8f;
    /// <summary>
    /// 钓钩的速度
    /// </summary>
    public float m_endpointSpeed = 10f;
    public   List<RopePointBase> m_FishPointList = new List<RopePointBase>();


    void Awake()
    {
        Rope.Instence = this;
    }

    void OnEnable()
    {
        // Zeroes local x and y but keeps z, so the line starts at its parent's origin on every
        // enable.
        this.m_tra.localPosition = new Vector3(0, 0, this.m_tra.localPosition.z);
        this.rp.transform.position = this.m_tra.position;
        // Reparenting rp under this transform makes it one of the children that the linking loop
        // and HuaXian index.
        this.rp.transform.SetParent(this.transform);

        // The controller's interpolation speed is set to the endpoint speed.
        m_ctrl.m_speed = this.m_endpointSpeed;

        float speed = this.m_endpointSpeed;
        RopePointToBase toBase = null;
        RopePointToBase upbase = null;
        // Only children 0 and 1 are linked. Child 0 takes the first branch; child 1 takes the
        // middle branch when there are more than two children, otherwise the last branch.
        for (int i = 0; i < 2; i++)
        {
            RopePointToBase tempRp = this.transform.GetChild(i).gameObject.GetComponent<RopePointToBase>();

           
           
                
                //绑定第一个
                if (i == 0)
                {
                    toBase = this.transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                    
                    upbase = null;
                }

                //绑定中间
                else if (i > 0 && i < this.transform.childCount - 1)
                {
                    toBase = this.transform.GetChild(i + 1).gameObject.GetComponent<RopePointToBase>();
                    upbase = this.transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();
                }
                //绑定最后1个
                else if (i == this.transform.childCount - 1)
                {
                    toBase = null;
                    upbase = this.transform.GetChild(i - 1).gameObject.GetComponent<RopePointToBase>();
                }
                // The arguments go to init(up, down) in this order, so the next child becomes
                // m_upRP and the previous child becomes m_downRP; RopePointToBase follows
                // m_downRP, so child 1 follows child 0.
                tempRp.init(toBase, upbase);

                //设定节点速度
                speed *= m_stepSpeedScale;
                // The speed is multiplied before it is assigned, so it falls geometrically: with
                // 10 and 0.8, child 0 gets 8 and child 1 gets 6.4.
                tempRp.m_speed = speed;

        }


        // Cancelling first keeps repeated enables from stacking several update loops.
        CancelInvoke("UpdatePst");
        InvokeRepeating("UpdatePst",0,0.01f);

    }



    void UpdatePst()
    {
        // HuaXian reads children by index, so at least two are needed.
        if (this.transform.childCount >= 2)
        {
            HuaXian();
        }
        

        // Map index 0 selects the BgMove flags; any other value selects BgMove_NewMap.
        if (PlayerAccountDB.GetcurrentPlayerPst==0)
        {
            SetRotePst();
        }
        else
        {
            SetRotePst_NewMap();
           
        }
          


    }
    void HuaXian()
    {
        for (int i = 0; i < this.m_line.positionCount; i++)
        {
            // Each line point takes a child's world x and y with z fixed at 1; positionCount must
            // not exceed childCount.
            this.m_line.SetPosition(i, new Vector3(this.transform.GetChild(i).position.x, this.transform.GetChild(i).position.y, 1));
        }
    }


    //设置鱼竿的位置
    public void SetRotePst()
    {
        if (BgMove.Instence != null)
        {
            if (BgMove.Instence.IsLengthAdd == true)
            {

                //第一步 向下移动 到 -800的位置

                if (m_tra.localPosition.y > -800)
                {
                    // Moves along the rope's up direction at 3000 units per second times
                    // deltaTime. An overshoot below -800 is clamped back to -800 on the next line.
                    m_tra.localPosition -= transform.up * 3000f * Time.deltaTime;
                    if (m_tra.localPosition.y < -800)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800f, m_tra.localPosition.z);
                    }
                }
                else
                {
                    m_tra.localPosition = new Vector3(m_tra.localPosition.x,   -800f, m_tra.localPosition.z);
                }
            }
            else if (BgMove.Instence.isBack == true)
            {
                // Child 0 is retracted only while the length-down flag is set; the centring below
                // can run in the same tick.
                if (BgMove.Instence.IsLengthDown == true)
                {
                    SetRotePstBack();
                }


                if (BgMove.Instence.IsReturnCenter == true && BgMove.Instence.IsStop == false)
                {
                    // Steps toward x = 0 by 7 per tick and snaps once within ±7: from x = 20 the
                    // ticks give 13, 6, then 0.
                    if (m_tra.localPosition.x > 7f)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x - 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                    else if (m_tra.localPosition.x < -7f)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x + 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                    else
                    {
                        m_tra.localPosition = new Vector3(0, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                }

            }
        }

    }

    //设置鱼竿的位置
    public void SetRotePstBack()
    {
        // Raises child 0 rather than m_tra at 2000 units per second until its local y reaches 0.
        // It then snaps that child to (0, 0) and hides the line-and-hook object of the game
        // controller for the current map.
        if (this.transform.GetChild(0).localPosition.y < 0)
        {
            this.transform.GetChild(0).localPosition += transform.up * 2000f * Time.deltaTime;

        }

        else
        {

            //设置渔竿的位置
            this.transform.GetChild(0).localPosition = new Vector3(0, 0, this.transform.GetChild(0).localPosition.z);

            if (PlayerAccountDB.GetcurrentPlayerPst==0)
            {
                    UI_GameController.Instence.m_YuXianAndGou.SetActive(false);
            }
            else
            {
                UI_GameController_NewMap.Instence.m_YuXianAndGou.SetActive(false);
            }

        }
    }





    //设置鱼竿的位置
    public void SetRotePst_NewMap()
    {
        // Same steps as SetRotePst, but the flags come from BgMove_NewMap; retraction shares
        // SetRotePstBack.
        if (BgMove_NewMap.Instence != null)
        {
            if (BgMove_NewMap.Instence.IsLengthAdd == true)
            {

                //第一步 向下移动 到 -800的位置

                if (m_tra.localPosition.y > -800)
                {
                    m_tra.localPosition -= transform.up * 3000f * Time.deltaTime;
                    if (m_tra.localPosition.y < -800)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800f, m_tra.localPosition.z);
                    }
                }
                else
                {
                    m_tra.localPosition = new Vector3(m_tra.localPosition.x, -800f, m_tra.localPosition.z);
                }
            }
            else if (BgMove_NewMap.Instence.isBack == true)
            {
                if (BgMove_NewMap.Instence.IsLengthDown == true)
                {
                    SetRotePstBack();
                }


                if (BgMove_NewMap.Instence.IsReturnCenter == true && BgMove_NewMap.Instence.IsStop == false)
                {
                    if (m_tra.localPosition.x > 7f)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x - 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                    else if (m_tra.localPosition.x < -7f)
                    {
                        m_tra.localPosition = new Vector3(m_tra.localPosition.x + 7f, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                    else
                    {
                        m_tra.localPosition = new Vector3(0, m_tra.localPosition.y, m_tra.localPosition.z);
                    }
                }

            }
        }

    }
}
