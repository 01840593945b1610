using System.Text;
using UnityEngine;
using System.Collections.Generic;
using System.Security.Cryptography;
/// <summary>
/// Stores owned rod ids in PlayerPrefs as a comma-terminated list, e.g. [1,3] -&gt; "1,3,".
/// </summary>
public class FishRodSaveDB  {

	public const string FishRodId = "NewFishRodDataTable";
	
	public List<int> SaveTime(List<int> currentDict)
	{
		string resultStr = GetTxtByList (currentDict);
		PlayerPrefs.SetString (FishRodId, resultStr);
		// Returns the list re-read from storage, so id 1 is always first.
		return GetDict ();
	}

	/// <summary>
	/// 获取处理后的字符串格式
	/// </summary>
	/// <param name="dict"></param>
	/// <returns></returns>
	public string GetTxtByList(List<int> dict)
	{
		StringBuilder builder = new StringBuilder ();
		if (dict.Count > 0) 
		{
			for (int i = 0; i < dict.Count; i++) {
				builder.Append (dict[i]);
				builder.Append (",");
			}
		}

		return builder.ToString ();
	}

	public List<int> GetDict()
	{
		List<int> dict = GetEmptyDict ();
		string editString = PlayerPrefs.GetString (FishRodId);
		if(string.IsNullOrEmpty(editString))
		{
			return dict;
		}

		int id = 0;
		string[] rodArray = editString.Split(',');
		if (rodArray.Length > 0) {
			// Skips the last piece, which is the empty text after the trailing comma.
			for (int i = 0; i < rodArray.Length - 1; i++) {
				 
				int.TryParse (rodArray [i], out id);
				// Unparseable or zero entries are dropped, and so is the default 1 already in the list.
				if (id <= 1) {
					continue;
				}
				dict.Add(int.Parse(rodArray [i]));
			}
		} else {
		}

		return dict;
	}

	List<int> GetEmptyDict()
	{
		List<int> rodNum = new List<int>();
		rodNum.Add (1);
		return rodNum;
	}

	public void ClearAll()
	{
		// Resets storage to rod 1 only.
		PlayerPrefs.SetString (FishRodId, "1,");
	}

	public static FishRodSaveDB Instance = new FishRodSaveDB();
}
