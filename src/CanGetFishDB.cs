using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves the ids of the unowned fish that can be got now, in PlayerPrefs as ids each followed by a
/// comma, like OwnFisnIdDB: the list [3, 7] becomes "3,7,".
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
        StringBuilder builder = new StringBuilder();
        for (int i = 0; i < list.Count; i++)
        {
            builder.Append(list[i]);
            builder.Append(",");
        }
        PlayerPrefs.SetString(canGetFishKey, builder.ToString());
    }
}
