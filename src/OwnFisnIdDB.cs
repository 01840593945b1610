/*
 * Stores the owned character ids in PlayerPrefs under one key as comma-terminated text, so [3, 7]
 * is written as "3,7,". GetDict parses it back into a list that always starts with a 0 entry.
 * SaveTime writes a list and returns it re-read in that form. ClearAll writes an empty string,
 * after which GetDict returns just [0].
 */
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using System.Linq;
/// <summary>
/// 有金币鱼id数据交互
/// </summary>
public class OwnFisnIdDB {
    public const string levelTimeKey = "OwnFishDataTable";
    public static OwnFisnIdDB Instance = new OwnFisnIdDB();

    public List<int> SaveTime(List<int> currentDict)
    {
        string fishIdTxt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, fishIdTxt);
        // Returns a freshly parsed list, so the caller gets the 0 at the front and loses any ids
        // of 0 or below.
        return GetDict();
    }

    public string GetTxtByList(List<int> dict)
    {

        StringBuilder builder = new StringBuilder();


        // An empty list yields an empty string, which GetDict treats as no saved data.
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

    public List<int> GetDict()
    {
        List<int> list = GetEmptyDict();
        string fishIdTxt = PlayerPrefs.GetString(levelTimeKey);

        if (string.IsNullOrEmpty(fishIdTxt))
        {
            return list;
        }
        string[] splits = fishIdTxt.Split(',');
        if (splits.Length > 0)
        {

            // Stops one short because the trailing comma leaves an empty last piece: "3,7," splits
            // to ["3","7",""]. int.Parse throws on any other non-numeric piece, and ids of 0 or
            // below are skipped.
            for (int i = 0; i < splits.Length - 1; i++)
            {
                if (int.Parse(splits[i]) > 0)
                    list.Add((int.Parse(splits[i])));
            }
        }
        return list;
    }
    /// <summary>
    /// The 0 placeholder is in every list GetDict returns, so code counting owned ids sees one
    /// extra entry.
    /// </summary>
    private List<int> GetEmptyDict()
    {
        List<int> list = new List<int>();
        list.Add(0);
        return list;
    }

    //获取所有可获取方块id
    private void SetAll(List<int> fishIdList)
    {
        // Adds ids 1–50, then maps i 51–55 to 201–205: 55 ids matching the id-to-index mapping in
        // JugdeCanGetFishRedShow.
        for (int i = 1; i < 56; i++)
        {
            if (i < 51)
            {
                fishIdList.Add(i);
            }
            else
            {
                fishIdList.Add(i - 50 + 200);
            }

        }
    }


    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, string.Empty);
    }
}
