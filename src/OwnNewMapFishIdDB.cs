/*
 * Keeps a list of fish ids in PlayerPrefs as one comma-terminated string. SaveTime writes a list
 * and returns it read back. GetDict starts from 0 and appends each positive stored id, so 0
 * appears once.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Text;
/// <summary>
/// 在新地图中解锁的鱼 
/// 这鱼会在新地图中selectionfish里面显示
/// </summary>
public class OwnNewMapFishIdDB
{
    public static OwnNewMapFishIdDB Instance = new OwnNewMapFishIdDB();
    public const string levelTimeKey = "OwnNewMapFishDataTable";

    /// <summary>
    /// The returned list comes from the stored string, so it holds the default 0 and drops any
    /// non-positive ids from the input.
    /// </summary>
    public List<int> SaveTime(List<int> currentDict)
    {
        string str = GetTxtByList(currentDict);
        PlayerPrefs.SetString(levelTimeKey, str);
        return GetDict();
    }

    /// <summary>
    /// 把这堆数据存在txt里面
    /// </summary>
    public string GetTxtByList(List<int> dict)
    {
        StringBuilder sb = new StringBuilder();
        if (dict.Count > 0)
        {
            for (int i = 0; i < dict.Count; i++)
            {
                sb.Append(dict[i]);
                sb.Append(",");//这种方式的好处是无论拆分几个数据出来，总会有有效数据，而不是空数据导致匹配过程的各种问题，这是一种技巧
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// 导出来转化成List数据结构
    /// </summary>
    public List<int> GetDict()
    {
        List<int> fishIdList = GetEmptyDict();
        string fishIdTxt = PlayerPrefs.GetString(levelTimeKey);
        if (string.IsNullOrEmpty(fishIdTxt))
        {
            return fishIdList;
        }
        string[] fishIdArray = fishIdTxt.Split(',');
        if (fishIdArray.Length > 0)
        {
            // The final comma leaves an empty last piece, which this bound skips: "3,5," splits
            // into "3", "5" and "", and only the first two are read.
            for (int i = 0; i < fishIdArray.Length - 1; i++)
            {
                if (int.Parse(fishIdArray[i])>0)
                {
                    fishIdList.Add(int.Parse(fishIdArray[i]));
                }
            }
        }
        return fishIdList;
    }


    /// <summary>
    /// 空list
    /// </summary>
    /// <returns></returns>
    List<int> GetEmptyDict()
    {
        List<int> fishIdList = new List<int>();
        fishIdList.Add(0);//给第一个默认解锁
        return fishIdList;
    }
    void SetAll(List<int> fishIdList)
    {
        // Adds 1 to 50, and then 51 to 55 become 201 to 205 (i - 50 + 200).
        for (int i = 1; i < 56; i++)
        {
            //主动解锁的是1   51  节食中的为 +200
            if (i<51)
            {
                fishIdList.Add(i);
            }
            else
            {
                fishIdList.Add(i-50+200);
            }
        }
    }
    public void ClearAll()
    {
        // After this, GetDict returns just the default 0.
        PlayerPrefs.SetString(levelTimeKey, "");//保存
    }
}
