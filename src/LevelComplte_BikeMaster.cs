/*
 * Open activates this component's object, showing the page it sits on.
 */
using UnityEngine;

public class LevelComplte_BikeMaster : MonoBehaviour
{
	public void Open()
	{
		gameObject.SetActive(true);
	}
}
