/*
 * Reads and writes the "Depth" PlayerPrefs value, which defaults to 30 when unset.
 */
using UnityEngine;

public class GameAccountDb  {
	private static int m_Depth = 0;

	public static int GetDepth {
		get {
			m_Depth = PlayerPrefs.GetInt ("Depth",30);
			return m_Depth;
		}
	}

	public static void SetDepth(int v)
	{
		m_Depth = v;
		PlayerPrefs.SetInt ("Depth", m_Depth);
	}
	
}
