/*
 * Saves the owned boat ids to PlayerPrefs as comma-terminated text and reads them back. Id 101 is
 * always present in the list that is read back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

/// <summary>
///  配技存档
/// </summary>
public class FishBoatSaveDB {

    //拥有配技存档表
    public const string FishBoatId = "FishBoatDataTable";

    public static FishBoatSaveDB Instance = new FishBoatSaveDB();
    //存储拥有的船
    public List<int> SaveTime(List<int> currentDict)
    {
        // Writes the text, then returns the list parsed back from storage.
        string boatTxt = GetTxtByList(currentDict);
        PlayerPrefs.SetString(FishBoatId, boatTxt);
        return GetDict();
    }


    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                // Every id gets a trailing comma, so [101, 205] becomes "101,205,".
                sb.Append(dict[i]);
                sb.Append(",");
            }
        }
        return sb.ToString();
    }

    public List<int> GetDict()
    {
        List<int> boatIdList = GetEmptyDict();

        string boatTxt = PlayerPrefs.GetString(FishBoatId);
        if (string.IsNullOrEmpty(boatTxt))
        {
            return boatIdList;
        }
        int boatId = 0;
        string[] boatArray = boatTxt.Split(new char[] { ',' });
        if (boatArray.Length > 0)
        {
            // The loop stops before the last piece, which the trailing comma leaves empty:
            // "101,205," splits into "101", "205" and "", and the result is [101, 205].
            for (int i = 0; i < boatArray.Length - 1; i++)
            {
                int.TryParse(boatArray[i], out boatId);
                // Unparsable pieces become 0 and are skipped, and so is the default 101 already
                // in the list.
                if (boatId <= 101)
                {
                    continue;
                }
                boatIdList.Add(int.Parse(boatArray[i]));
            }
        }
        else
        {

        }
        return boatIdList;
    }
    //获取字符串为空的时候
    List<int> GetEmptyDict()
    {
        List<int> dict = new List<int>();
        dict.Add(101);
        return dict;
    }
    //清除所有存储
    public void ClearAll()
    {
        // This reads back as just [101].
        PlayerPrefs.SetString(FishBoatId, "101,");
    }
}
