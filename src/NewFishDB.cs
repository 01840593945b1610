/*
 * Stores a list of fish ids in PlayerPrefs as comma-terminated text and reads it back as a list
 * whose first entry is 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// 新鱼数据库
/// </summary>
public class NewFishDB
{
    public const string levelTimeKey = "NewFishDataTable";
    public static NewFishDB Instance = new NewFishDB();


    /// <summary>
    /// 保存新鱼时间记录
    /// </summary>
    public List<int> SaveTime(List<int> currentDict)
    {
        // Writes the list, then returns it re-read from storage, so the result starts with a 0
        // entry.
        string fishIdTxt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, fishIdTxt);
        return GetDict();
    }

    /// <summary>
    /// Each id is followed by a comma, so [3, 7] becomes "3,7," and an empty list becomes an empty
    /// string.
    /// </summary>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder builder = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                builder.Append(dict[i]);
                builder.Append(",");
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// 获取字典类型数据
    /// </summary>
    /// <returns></returns>
    public List<int> GetDict()
    {
        // The result starts with a 0 entry, even when nothing is stored.
        List<int> currentDict = GetEmptyDict();
        string currentTxt = PlayerPrefs.GetString(levelTimeKey);
        if (string.IsNullOrEmpty(currentTxt))
        {
            return currentDict;
        }
        int fishId = 0;
        string[] fishIdArray = currentTxt.Split(',');
        if (fishIdArray.Length > 0)
        {
            // Stops before the last piece, which is the empty text after the final comma: "3,7,"
            // splits into "3", "7" and "".
            for (int i = 0; i < fishIdArray.Length - 1; i++)
            {
                int.TryParse(fishIdArray[i], out fishId);
                // Pieces that parse to 0 or fail to parse are skipped.
                if (fishId == 0)
                {
                    continue;
                }
                currentDict.Add(int.Parse(fishIdArray[i]));
            }
        }
        return currentDict;
    }


    private List<int> GetEmptyDict()
    {
        List<int> emptyDict = new List<int>();
        emptyDict.Add(0);
        return emptyDict;
    }

    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
}
