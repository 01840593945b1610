/*
 * Makes a node's x follow the x of its m_downRP every frame while its y and z stay put. init
 * stores the two neighbours, and m_speed is settable from outside.
 */
using UnityEngine;


public class RopePoint : MonoBehaviour
{
    public RopePoint m_upRP { get; private set; }
    public RopePoint m_downRP { get; private set; }
    public float m_speed { get; set; }

    public void init(RopePoint up, RopePoint down)
    {
        this.m_upRP = up;
        this.m_downRP = down;
    }



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (this.m_downRP != null)
        {
            if (this.transform.position.x != this.m_downRP.transform.position.x)
            {
                float nowPosX = this.transform.position.x;

                float changeX = nowPosX - this.m_downRP.transform.position.x;
                float needTime = Mathf.Abs(changeX / this.m_speed);
                float leftTime = needTime - Time.unscaledDeltaTime;
                float t = 1 - (leftTime / needTime);
                if (leftTime <= 0)
                {
                    t = 1f;
                }

                Vector3 tempV3 = this.transform.position;
                // The fixed factor 0.2 moves the node a fifth of the remaining gap each frame:
                // from 10 toward 0, frames give 8, 6.4, 5.12, so the gap shrinks without a step
                // that lands exactly.
                tempV3.x = Mathf.Lerp(nowPosX, this.m_downRP.transform.position.x, 0.2f);
                this.transform.position = tempV3;
            }
        }


    }


}
