/*
 * Adds an amount to the saved coin total, which counts as zero while unset.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
	public static void AddCoins(int amount, bool notify)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.coins, PlayerPrefManager.getIntVal(PlayerPrefManager.coins, 0) + amount);
	}
}
