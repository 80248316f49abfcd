/*
 * Holds the level to load in a static field, starting at 1.
 */
using UnityEngine;

public class LevelsManager : MonoBehaviour
{
	public static int levelToLoad = 1;
}
