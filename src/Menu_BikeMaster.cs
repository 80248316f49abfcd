/*
 * Holds a static multiplayer flag, which is false until it is set.
 */
using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer;
}
