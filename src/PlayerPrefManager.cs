/*
 * Names the saved-value keys as constants and wraps PlayerPrefs integer reads and writes, where
 * reading an unset key returns the given default.
 */
using UnityEngine;

public class PlayerPrefManager : MonoBehaviour
{
	public const string totalScore = "totalScore", levelsUnlocked = "levelsUnlocked", levels_Wa_Unlocked = "levels_Wa_Unlocked", levels_Wb_Unlocked = "levels_Wb_Unlocked", coins = "coins";

	public static int getIntVal(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void setIntVal(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
