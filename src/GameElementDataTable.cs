/*
 * A ScriptableObject asset of element rows with id, type, prefab, sprite, acquisition condition,
 * stat bonuses, name, description, price and coin rate. GameElement.StartSetValueForProperty reads
 * only elementType from a row.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameElementDataTable : ScriptableObject 
{
    public List<GameElementDataTableInfo> ElementDataTable = new List<GameElementDataTableInfo>();

}
[System.Serializable]
public class GameElementDataTableInfo
{
    //元素Id
    [Tooltip("鱼竿Id")]
    public int Id;

    [Tooltip("元素类型，鱼竿和主角")]
    public GameElementType elementType;

    [Tooltip("元素预制体")]
    public GameObject ElementPrefab;


    [Tooltip("鱼竿图片")]
    public Sprite m_RodSprite;

    [Tooltip("鱼竿获得条件，购买或宝箱")]
    public GameElementGetCondition getCondition;

    [Tooltip("增加深度")]
    public int AddLength;

    [Tooltip("增加鱼数")]
    public int AddStrength;

    [Tooltip("元素名称")]
    public string Name = "Player";

    [Tooltip("鱼竿描述")]
    public string Driction = "比目鱼杀手";

    [Tooltip("鱼竿价格")]
    public long Price = 10;

    [Tooltip("增加金币比例")]
    public int AddCoinRate = 10;

}

/// <summary>
/// This enum has no members, so every field of this type holds the default value 0.
/// </summary>
public enum GameElementType
{
}

/// <summary>
/// Coin is the only member, so every row's getCondition is Coin.
/// </summary>
public enum GameElementGetCondition
{
    Coin,
}
