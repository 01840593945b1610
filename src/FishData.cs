/*
 * Holds one fish's tuning values, which the inspector sets until LoadAD runs 0.3 s after Start.
 * LoadAD replaces them with the LoadGameConfigDB entry for FishId, then updates the sprite,
 * collider and position to match. The acquisition kind m_FishEnum decides the sprite source,
 * whether the Image is swapped and resized, and whether the 2D collider stays on. FishFreeMove
 * reads MoveSpeed from here after its own longer delay.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum FishEnum
{
    None,
    Suzi,
    Powerful,
    Gouzi,
    TurtleLongnvjuanmao,
    TurtleShachuifu,
    RobotFish,
    BaoXiang,
    BossFish,
    Fly,
    HookFish,
    ChildFish,
    NewPlayerFish,
    Azuoshou,
    GuaizhujiaClothes,
    Squre,
    Magician,
    Bumblebee,
    GoldCostume,
    UnlockMapFish,
    DrinkFish,
    MoneyFish,
    ChristmasFish,
    LuckFish,
    TrianglePlusFish,
    AirPlaneFish,
    DoubleScoopFish,
    NoPlayFish,
    NoVirus,
    PowerFish,
    GeneralFish,
    SpecailFish,
    RareFish,
    Obstacle,
}
public class FishData : MonoBehaviour
{
    public int FishId;


    [Tooltip("价值多少钱")]
    public int Valuable = 100;
    [Tooltip("出现区域下限")]
    public int AreaMin=10;
    [Tooltip("出现区域上限")]
    public int AreaMax=50;
    [Tooltip("完成次数")]
    public int FinishiCount;
    [Tooltip("总的要求")]
    public int NeedFinishCount;
    [Tooltip("是否是直线运动")]
    public bool IsStraight=true;
    [Tooltip("预制体")]
    public GameObject Fishprefab;
    [Tooltip("特殊鱼总金币加成比例")]
    public int AdditionProp=5;


    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;
    [Tooltip("占几个格子")]
    public int GridNum = 1;

    [Tooltip("获得该角色条件类型")]
    public FishEnum m_FishEnum;
    [Tooltip("占几个格子")]
    public float MoveSpeed=60f;
    Vector3 screenPoint;
    Image m_Image;


    public float  imageWide= 85;
    public float imageHeigth= 29;

    public float fishWide;

    public float fishHeigth;

    public RectTransform rectTransform;
    public Sprite m_ChriBoxSprite;


    float defaltX = 0.5f;
    float defaltY = 0.1f;


    GameFishDataTableInfo configInfo=new GameFishDataTableInfo();



    List<int> ownFishID = new List<int>();

    private void Start()
    {
        // Delayed rather than called at once, and FishId must be set before it fires because the
        // config lookup uses it.
        Invoke("LoadAD", 0.3f);
        m_Image = GetComponent<Image>();
        if (m_Image != null)
        {
            m_Image.enabled = true;
        }
        // Captured before LoadAD runs, so y can be restored after the sprite is swapped and
        // resized.
        m_startY = transform.localPosition.y;

    }

    float m_startY;
    void LoadAD()
    {
        configInfo = LoadGameConfigDB.Instance.GetFishInfo(FishId);

        m_FishEnum = configInfo.m_FishEnum;
        Valuable = configInfo.Valuable;

        // Treasure chests use m_ChriBoxSprite while LimitActivitySaveDB.GetHaveDay() is above
        // zero; otherwise they take the configured sprite like every other kind.
        if (m_FishEnum == FishEnum.BaoXiang)
        {
            if (LimitActivitySaveDB.GetHaveDay() > 0)
                m_Sprite = m_ChriBoxSprite;
            else
                m_Sprite = configInfo.m_Sprite;
        }
        else
        {
            m_Sprite = configInfo.m_Sprite;
        }
        Fishprefab = configInfo.Fishprefab;
        AdditionProp = configInfo.AdditionProp;
        GridNum = configInfo.GridNum;
        MoveSpeed = configInfo.MoveSpeed;

        // BossFish keeps the sprite and size its Image already has; every other kind takes
        // m_Sprite at its native pixel size. This requires an Image on the object, unlike the
        // null-checked m_Image in Start.
        if (m_FishEnum != FishEnum.BossFish)
        {
            GetComponent<Image>().sprite = m_Sprite;
            GetComponent<Image>().SetNativeSize();
        }


        // Only these four kinds keep their Collider2D enabled; every other kind switches it off,
        // which requires a Collider2D on the object.
        if (m_FishEnum == FishEnum.BaoXiang || m_FishEnum == FishEnum.ChristmasFish || m_FishEnum == FishEnum.UnlockMapFish || m_FishEnum== FishEnum.BossFish)
        {

        }
        else
        {
            this.GetComponent<Collider2D>().enabled = false;
        }


        // Restores the y captured in Start and sets z to 0, keeping the current x.
        transform.localPosition = new Vector3(transform.localPosition.x, m_startY, 0);

    }


    void LoadFishData()
    {
    }


}
