/*
 * Keeps a list of owned integer IDs in PlayerPrefs under one key, stored as comma-terminated text.
 * SaveTime turns the list into text with GetTxtByList and writes it. It then reads the list back
 * through GetDict, so callers get the list as the loader rebuilds it: ID 50 first, then the stored
 * IDs above 50. ClearAll resets the stored text to "50,".
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


///<summary> 玩家拥有鱼竿列表 </summary>
public   class OwnPlayerDB : MonoBehaviour
{
    public static  OwnPlayerDB Instance = new OwnPlayerDB();

    public const string PlayerId = "OwnPlayerDataTable";


    //存储拥有鱼竿列表
    public List<int> SaveTime(List<int> currentDict)
    {
        // Every ID is followed by a comma, so [50, 61] is stored as "50,61,".
        string playerTxt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(PlayerId, playerTxt);

        // The caller gets a freshly parsed list, not the list it passed in.
        return GetDict();
    }

    //拥有鱼竿列表转为文本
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

    ///<summary>  获取拥有鱼竿列表</summary>
    public List<int> GetDict()
    {

        List<int> dict = GetEmptyDict();

        string playerTxt = PlayerPrefs.GetString(PlayerId);

        if (string.IsNullOrEmpty(playerTxt))
        {
            return dict;
        }

        int id = 0;
        // "50,61," splits into "50", "61" and an empty last entry, which is why the loop stops at
        // Length - 1.
        string[] playerArray = playerTxt.Split(',');
        if (playerArray.Length > 0)
        {
            for (int i = 0; i < playerArray.Length - 1; i++)
            {
                int.TryParse(playerArray[i], out id);

                // ID 50 is already seeded by GetEmptyDict, so skipping IDs at or below 50 avoids a
                // duplicate; "50,61," gives [50, 61]. An entry that fails TryParse leaves id at 0
                // and is skipped too.
                if (id <= 50)//默认的ID已经有了 不需要重复添加
                {
                    continue;
                }

                dict.Add(int.Parse(playerArray[i]));
            }
        }
        else
        {

        }
        return dict;
    }

    //获取空的拥有列表
    private List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(50);
        return dict;
    }

    public void ClearAll()
    {
        PlayerPrefs.SetString(PlayerId, "50,");
    }
}
