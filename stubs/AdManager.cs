// Stand-in for the ad manager: it shows nothing from the ad networks and reports each request to the log.
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { LC }
	public enum RewardType { Resume }
	public static AdManager instance;

	void Awake()
	{
		instance = this;
	}

	public void RunActions(PageType page, int level, int score)
	{
		Debug.Log("ad page " + page + " for level " + level + " with score " + score);
	}

	public void ShowMoreGames()
	{
		Debug.Log("more games page");
	}

	public void ShowRewardVideo(int id, RewardType reward)
	{
		Debug.Log("reward video " + id + " for " + reward);
	}
}
