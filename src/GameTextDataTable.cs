/*
 * A ScriptableObject asset of localized text rows keyed by GameTextGUID, each holding English and
 * Chinese strings and a list of strings indexed by language.
 */
using System.Collections.Generic;
using UnityEngine;
using System;


public class GameTextDataTable : ScriptableObject 
{
    public List<GameTextDataTableInfo> TextDataTable = new List<GameTextDataTableInfo>();

}
[System.Serializable]
public class GameTextDataTableInfo
{
    //元素Id
    [Tooltip("文本Id")]
    public int GameTextGUID;

    public string LaunguageEN = string.Empty;
    public string LaunguageCH = string.Empty;

    /// <summary>
    /// By the tooltip, index 0 is English and 1 is Chinese; a row with fewer entries has no text
    /// for the missing language.
    /// </summary>
    [Tooltip("文本内容0=en 1=ch")]
    public List<string> GameTextLst = new List<string>();


}
