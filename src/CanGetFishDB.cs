using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saves the ids of the unowned fish that can be got now, in PlayerPrefs as ids each followed by a
/// comma, as NewFishDB writes its list: the list [3, 7] becomes "3,7,".
/// </summary>
public class CanGetFishDB
{
    public const string canGetFishKey = "CanGetFishDataTable";
    public static CanGetFishDB Instance = new CanGetFishDB();

    /// <summary>
    /// Replaces the saved ids with the ids in list; an empty list saves an empty string.
    /// </summary>
    public void SaveId(List<int> list)
    {
        PlayerPrefs.SetString(canGetFishKey, NewFishDB.Instance.GetTxtByList(list));
    }
}
