/*
 * Loads the named scene through SceneManager when LoadTheLevel is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loading : MonoBehaviour
{
	public static void LoadTheLevel(string sceneName)
	{
		SceneManager.LoadScene(sceneName);
	}
}
