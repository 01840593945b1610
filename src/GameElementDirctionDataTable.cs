/*
 * A ScriptableObject asset of per-element display data: a portrait sprite plus Chinese and English
 * descriptions and names, keyed by Id.
 */
using System.Collections.Generic;
using UnityEngine;


public class GameElementDirctionDataTable : ScriptableObject 
{
    public List<GameElementDirctionDataTableInfo> ElementDirctionDataTable = new List<GameElementDirctionDataTableInfo>();

}
[System.Serializable]
public class GameElementDirctionDataTableInfo
{
    //元素Id
    [Tooltip("元素Id")]
    public int Id;

    [Tooltip("头像")]
    public Sprite Picture;

    [Tooltip("中文描述")]
    public string ChDirction;

    [Tooltip("英文描述")]
    public string EnDirction;


    [Tooltip("元素中文名称")]
    public string ChName = "吃胖";
    [Tooltip("元素英文名称")]
    public string EnName = "pang";

}
