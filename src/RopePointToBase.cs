/*
 * A node that closes the x gap to its m_downRP at m_speed units per unscaled second, snapping onto
 * the target when a single frame's travel would reach it.
 */
using UnityEngine;


//对RopePointBase的扩展
public class RopePointToBase : RopePointBase
{
    public float m_speed { get; set; }

    public override void init(RopePointBase up, RopePointBase down)
    {
        base.init(up, down);

    }
    protected override void updateMotion()
    {
        base.updateMotion();
        if (this.m_downRP != null)
        {
            if (this.transform.position.x != this.m_downRP.transform.position.x)
            {
                float nowPosX = this.transform.position.x;

                float changeX = nowPosX - this.m_downRP.transform.position.x;
                // needTime is how long the gap takes at m_speed, and t is the share covered this
                // frame. Example: gap 4, speed 8, unscaled delta 0.1 gives needTime 0.5, leftTime
                // 0.4, t 0.2, so x moves 0.8. m_speed must be non-zero, as Rope sets it.
                float needTime = Mathf.Abs(changeX / this.m_speed);
                // Unscaled time keeps the node moving when Time.timeScale changes.
                float leftTime = needTime - Time.unscaledDeltaTime;
                float t = 1 - (leftTime / needTime);
                if (leftTime <= 0)
                {
                    // The gap is shorter than one frame's travel, so the node lands on the target.
                    t = 1f;
                }

                Vector3 tempV3 = this.transform.position;
                tempV3.x = Mathf.Lerp(nowPosX, this.m_downRP.transform.position.x, t);
                this.transform.position = tempV3;
            }
        }

    }
    // Use this for initialization
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    protected override void Update()
    {

        base.Update();
    }
}
