/*
 * Holds the selected world number in a static field, which is zero until set.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour
{
	public static int selectedWorld;
}
