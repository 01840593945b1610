using System.Collections.Generic;
using UnityEngine;
using System.Text;
/// <summary>
/// 新地图中没见过的鱼存储
/// </summary>
public class NewMapNewFishDB
{
    public static NewMapNewFishDB Instance = new NewMapNewFishDB();
    public const string levelTimeKey = "NewMapNewFishDataTable";

    /// <summary>
    /// Returns the list read back from storage, so the caller sees it with the leading 0 and with
    /// zeros removed.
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
        // Every id is written with a trailing comma, so "3,5," splits into "3", "5", "" and the
        // reader skips the last, empty entry.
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
        // The result always starts with 0, even when nothing is stored.
        List<int> fishIdList = GetEmptyDict();
        string fishIdTxt = PlayerPrefs.GetString(levelTimeKey);
        if (string.IsNullOrEmpty(fishIdTxt))
        {
            return fishIdList;
        }
        int fishId = 0;
        string[] fishIdArray = fishIdTxt.Split(',');
        if (fishIdArray.Length > 0)
        {
            // The last split entry is the empty one after the final comma, so it is skipped.
            for (int i = 0; i < fishIdArray.Length - 1; i++)
            {
                int.TryParse(fishIdArray[i], out fishId);
                // Entries that fail to parse leave fishId at 0, and stored zeros give 0 too; both
                // are dropped, which also keeps the default 0 from appearing twice.
                if (fishId == 0)
                {
                    continue;
                }
                fishIdList.Add(System.Convert.ToInt32(fishIdArray[i]));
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
    public void ClearAll()
    {
        PlayerPrefs.SetString(levelTimeKey, "");//保存
    }
}
