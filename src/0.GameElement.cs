/*
 * A MonoBehaviour for one moving scene element, with inspector fields for its id, type, prefab,
 * spawn limits and movement tuning. On Start it picks a random target point and adds a random
 * integer bonus to MoveSpeed. StartSetValueForProperty, called from
 * GameElementInfo.SetPropertyInfo, copies only the element type from a table row. BigMove turns
 * the object to face left or right and then eases it toward a given point. GameElementConfig is a
 * separate plain property holder.
 */
using UnityEngine;
/// <summary>
/// 鱼元素脚本
/// </summary>

public class GameElement : MonoBehaviour
{
    //鱼的ID
    [Tooltip("元素Id")]
    public int Id;
    [Tooltip("元素类型")]
    public GameElementType elementType;

    [Tooltip("元素预制体")]
    public GameObject ElementPrefab;
    [Tooltip("限制个数")]
    public int LimitCount;
    [Tooltip("第一次出现的时间")]
    public int FirstShowTime;

    //追踪的元素

    public Transform Player;
    //随机一个方向值
    public Vector3 OtherTarget;
    [Tooltip("元素名称")]
    public string Name = "Player";

    [Tooltip("元素大小")]
    public int Scale = 100;

    [Tooltip("距离多少开始追踪")]
    public int DisTenceFollow = 5;

    [Tooltip("元素移动速度")]
    public float MoveSpeed = 1f;

    [Tooltip("下一个间隔的时长")]
    public int IntervalTime = 1;

    [Tooltip("每次出现的数量")]
    public int WaveNumber = 1;

    [Tooltip("电网缺口更换间隔")]
    public int GayIntervalTime = 1;

    [Tooltip("移动速度是否随着时间改变")]
    public bool IsSpeedFollowTimeChange = true;



    // Use this for initialization
    void Start()
    {
        //随机渔夫方向
            OtherTarget = BigOtherTarget();
        //移动速度随机
        int SpeedAdd = Random.Range(0, 5);
        // Random.Range with int arguments excludes the upper bound, so SpeedAdd is 0 to 4; a
        // default MoveSpeed of 1f ends up between 1 and 5.
        MoveSpeed += SpeedAdd;
    }

    // Update is called once per frame
    void Update()
    {
  
     



    }
    #region 值的初始化
    /// <summary>
    /// 啥度状态初始化 
    /// </summary>
    /// <param name="info"></param>
    public void StartSetValueForProperty(GameElementDataTableInfo info)
    {
        elementType=  info.elementType;
    }

    #endregion
    #region 函数
    /// <summary>
    /// 随机目标方向
    /// </summary>
    /// <returns></returns>
    public Vector3 BigOtherTarget()
    {
        int x = 0;
        int y = 0;
        // The int overload excludes the maximum, so y falls in -10..7 and x in -15..14; z is
        // always 0.
        y = Random.Range(-10, 8);
        x =Random.Range(-15, 15);
        return new Vector3(x, y, 0);
    }
    /// <summary>
    /// 渔夫移动
    /// </summary>
    /// <param name="pst"></param>
    /// <param name="speed"></param>
    private void BigMove(Vector3 pst,float speed)
    {
        //鱼朝向目标点
        Vector3 dir = transform.position - pst;
        // dir points from the target to the object, so Atan2 gives its angle in degrees within
        // -180..180.
        float angle =Mathf.Atan2(dir.y,dir.x)*Mathf.Rad2Deg;
        // An angle in [-90, 90] means dir.x >= 0, so the target is level with or left of the
        // object and the yaw is 0; otherwise it is 180, flipping the object around Y.
        if (angle<=90&&angle>=-90)
        {
            angle= 0;
        }
        else
        {
            angle = 180;
        }
        transform.localEulerAngles = new Vector3(0,angle,0);
        //鱼的移动逻辑写在元素自己的身上
        transform.position = Vector3.Lerp(transform.position, pst, speed * Time.deltaTime);
    }
    #endregion
}

/// <summary>
/// Plain data holder with no behaviour; GameElementInfo keeps one in PropertyInfo.
/// </summary>
public class GameElementConfig
{
    public int Speed { get; set; }
    public int Scale{ get; set; }
    public GameElementType elementType { get; set; }
    public GameObject ElementPrefab { get; set; }
    
}
