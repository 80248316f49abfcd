/*
 * Holds the selected level number in a static field, starting at 1.
 */
using UnityEngine;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	public static int SelectedLevel = 1;
}
