/*
 * Base class for rope nodes. It holds the up and down neighbours set through init, and Update
 * calls the overridable updateMotion every frame, so subclasses supply only the movement.
 */
using UnityEngine;


public class RopePointBase : MonoBehaviour
{
    public RopePointBase m_upRP { get; protected set; }
    public RopePointBase m_downRP { get; protected set; }

    //更新节点数据时初始化节点的对象
    public virtual void init(RopePointBase up, RopePointBase down)
    {
        this.m_upRP = up;
        this.m_downRP = down;
    }

    //更新节点位置用，子类要实现它
    protected virtual void updateMotion() 
    {

    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        updateMotion();
    }
}
