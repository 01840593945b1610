/*
 * A spring-driven rope node. Each frame its x velocity is pushed toward the x of m_downRP, damped,
 * and added to its position, so the node sways and settles instead of following directly. Start
 * links it with no upper neighbour and m_firstRp1 as the node it follows.
 */
using System;
using UnityEngine;


public class SpRopePoint : RopePointBase
{
    /// <summary>
    /// 质点移动的速度
    /// </summary>
    public float m_speed;
    /// <summary>
    /// 质点绑定的第一个点
    /// </summary>
    public RopePointBase m_firstRp1;


    /// <summary>
    /// 鱼钩
    /// </summary>
    public Transform m_GouTransform;

    /// <summary>
    /// 节点
    /// </summary>
    public Transform m_PointTransform;

    /// <summary>
    /// 关节的回弹系数
    /// </summary>
    public float m_springCoeff = 50f;
    //弹簧的阻碳系数
    public float m_fir = 3f;

    public bool isHavePoint=false;

    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);

    }

    protected override void updateMotion()
    {
        base.updateMotion();
        if (this.m_downRP != null)
        {
            float xDiff = this.m_downRP.transform.position.x - this.transform.position.x;

            // Acceleration is the gap times m_springCoeff: a gap of 2, coefficient 50 and delta
            // 0.02 add 2 to the speed.
            this.m_speed += xDiff * this.m_springCoeff * Time.deltaTime;
            // Mathf.Lerp clamps its factor. At m_fir 3 and delta 0.02, 6% of the speed is removed
            // per frame; at a delta above 1/3 the factor reaches 1 and the speed drops to 0.
            this.m_speed = Mathf.Lerp(this.m_speed, 0, this.m_fir * Time.deltaTime);

            // Very small speeds are zeroed so the node comes fully to rest.
            if (Mathf.Abs(this.m_speed) < 0.001f)
            {
                this.m_speed = 0;
            }

            Vector3 v3 = this.transform.position;
            v3.x += this.m_speed * Time.deltaTime;
            this.transform.position = v3;

        }
    }

    protected override void Start()
    {
        base.Start();

        // If m_firstRp1 is unassigned, m_downRP stays null and updateMotion moves nothing.
        this.GetComponent<SpRopePoint>().init(null, m_firstRp1);

    }

    protected override void Update()
    {
        base.Update();      
    }


    void Move()
    {
        // When isHavePoint is set, turns the node's up axis toward m_GouTransform from
        // m_PointTransform.
        if (isHavePoint == true)
        {
            Vector3 vv = m_GouTransform.position - m_PointTransform.position;
            vv.Normalize();
            this.transform.up = vv;
        }

    }

   
}
