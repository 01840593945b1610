/*
 * A ScriptableObject asset of fish rows. Each row has an id, a FishEnum kind, a prefab and a scene
 * prefab, Chinese and English names and descriptions, three sprites, a value, a special-fish bonus
 * rate, a grid size and a move speed.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameFishDataTable : ScriptableObject 
{
    public List<GameFishDataTableInfo> FishDataTable = new List<GameFishDataTableInfo>();

}
[System.Serializable]
public class GameFishDataTableInfo
{
    //元素Id
    [Tooltip("元素Id")]
    public int Id;

    [Tooltip("获得该角色条件类型")]
    public FishEnum m_FishEnum;

    [Tooltip("预制体")]
    public GameObject Fishprefab;

    [Tooltip("场景中的预制体")]
    public GameObject SceneFishprefab;


    [Tooltip("鱼的中文名字")]
    public string ChFishName;

    [Tooltip("鱼的英文名字")]
    public string EnFishName;
    [Tooltip("中文描述")]
    public string ChDirection;

    [Tooltip("英文描述")]
    public string EnDirection;

    [Tooltip("鱼的图片")]
    public Sprite m_Sprite;

    [Tooltip("鱼缸中鱼的图片")]
    public Sprite m_HomeFishSprite;

    [Tooltip("新鱼的图片")]
    public Sprite m_NewFishSprite;

    [Tooltip("价值多少钱")]
    public int Valuable = 100;

    [Tooltip("特殊鱼总金币加成比例")]
    public int AdditionProp = 5;

    /// <summary>
    /// Integer number of grid cells the fish occupies; 1 by default.
    /// </summary>
    [Tooltip("占几个格子")]
    public int GridNum = 1;

    /// <summary>
    /// Float speed that defaults to 60.
    /// </summary>
    [Tooltip("占几个格子")]
    public float MoveSpeed = 60f;

}
