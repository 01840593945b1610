/*
 * A ScriptableObject asset that bundles UI resources: prefabs for the settings, shop and
 * other-game screens, a list each for themes, bosses, properties and shop roles, and two colors
 * for button press and locked shop items. Each list entry is a serializable class declared below
 * and edited in the inspector.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 游戏界面
/// </summary>

public class GameUIDataTable : ScriptableObject
{
    [Tooltip("Setting")]
    public GameObject UISetting_Prefab;

    [Tooltip("Shop")]
    public GameObject UIShop_Prefab;
 

    [Tooltip("Other Game")]
    public GameObject UIOtherGame_Prefab;

    public List<ThemeInfo> ThemeList = new List<ThemeInfo>();
    public List<BossInfo> BossList = new List<BossInfo>();
    public List<NewPropInfo> NewPropList = new List<NewPropInfo>();

    public Color ButtonOnDown = Color.gray;
    public Color ShopLockMaskColor = Color.gray;

    /// <summary>
    /// Nothing here limits the list length; AppConfig.ShopMaxRoleCount holds 6 separately.
    /// </summary>
    public List<ShopBuyRoleInfo> ShopRoleList = new List<ShopBuyRoleInfo>();
}
[System.Serializable]
public class ShopBuyRoleInfo
{
    [Tooltip("最低位置")]
    public int MinLine;//最低位置
    [Tooltip("最高位置")]
    public int MaxLine;//最高位置
    [Tooltip("主要鱼层数量")]
    public int MainFishCount;//主要的鱼层
    [Tooltip("其他鱼数量")]
    public int OtherFishCount;//鱼群层数
    [Tooltip("鱼群层高")]
    public int fishHeigth;//鱼群层高
    [Tooltip("向上嵌入多少米")]
    public int EmbeddedUpward;//嵌入
    /// <summary>
    /// Defaults to 1, so entries that are never edited all share the same id.
    /// </summary>
    public int ID = 1;//ID
    //  角色id 用来筛选是否已经解锁
    //  1：来自浩瀚的大海  2：土豪来袭  3：零食达人  4：賸影
    

    [Tooltip("当前主鱼ID")]
    public int MainFishId = 1;
}
[System.Serializable]
public class ThemeInfo
{
    //主题ID
    public int ID = 1;
    [Tooltip("主题背景")]
    public Sprite BgImage;
    [Tooltip("主题背景动画")]
    public GameObject AnimPrefab;
    [Tooltip("地图背景")]
    public Sprite MapBgImage;
    [Tooltip("格子图片")]
    public Sprite GeZiImage;
    [Tooltip("显示路径图片")]
    public Sprite ShowPathImage;
    [Tooltip("提示路径图片")]
    public Sprite TiShiImage;
    [Tooltip("特殊背景")]
    public Sprite SpecialBgImage;
    [Tooltip("路标图片")]
    public Sprite LuBiaoImage;
    [Tooltip("盖子图片")]
    public Sprite GaiziImage;
    [Tooltip("特效预制体")]
    public GameObject EffextPrefab;
    [Tooltip("主题名")]
    public string Name = "春天";
    /// <summary>
    /// Defaults to 1.
    /// </summary>
    [Tooltip("解锁的关卡")]
    public int UnlockLevel = 1;

}
[System.Serializable]
public class BossInfo
{
    [Tooltip("bossId")]
    public int ID = 1;
    /// <summary>
    /// Per the tooltips, each click removes DownBloodNum, RestoreBloodNum is regained every second,
    /// and ControllableTime is the clickable window.
    /// </summary>
    [Tooltip("每次点击减多少血")]
    public float DownBloodNum = 1;
    [Tooltip("每秒回复多少血")]
    public float RestoreBloodNum = 1;
    [Tooltip("可点击时长")]
    public float ControllableTime = 1;
    [Tooltip("类型")]
    public FishEnum m_FishEnum = FishEnum.BossFish;//类型
}

[System.Serializable]
public class NewPropInfo
{
    [Tooltip("icon")]
    public Sprite iconSprite;
    [Tooltip("名字")]
    public string nameStr;
    [Tooltip("描述")]
    public string dirctionStr;
    [Tooltip("等级上限")]
    public int MaxLevel;
    /// <summary>
    /// Defaults to 1, like the other list entries.
    /// </summary>
    [Tooltip("属性Id")]
    public int ID = 1;//属性ID
}
