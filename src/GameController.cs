/*
 * Runs the end of a level: the static NotifyLevelFail and NotifyLevelComplete raise static events,
 * which the active instance subscribes to in OnEnable and drops in OnDisable. A fail first shows a
 * pre-fail page while an iTween counter fills an image over five seconds. When the counter reaches
 * full, and no reward video was started, the fail becomes a full fail that lowers that level's
 * score. A completion adds the level score to the saved total, unlocks the next level with a coin
 * reward, spawns particle effects and fills the summary texts. Static fields keep scores, fail
 * counts and flags across scene loads.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class GameController : MonoBehaviour
{
	public Levelfail levelFailRef;
	public GameObject prefailPg;
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	public Pause_BikeMaster pauseScriptRef;
	public SkipLevel_BM skipLvlRef;
	public oneTimeShare ShareLevelUnlockRef;
	public static int TotalScore=0;
	/// <summary>
	/// Full score for each of the 30 levels, indexed by SelectedLevel - 1; levelscores starts
	/// equal, is lowered by fails and is restored on completion.
	/// </summary>
	public static int[] fixedscores = new int[] { 1000 , 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500 };
	public static int[] levelscores = new int[] { 1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500 };
	public static int starsCollected =0;
	public static Vector3 savepoint = Vector3.one;
	public static int totalFails = 0;
	private int flips;
	private int LvlScore;//Add-on
	/// <summary>
	/// Offsets subtracted along x from the celebration position; only the first three entries are
	/// read.
	/// </summary>
	private float[] zpos =new  float[]{3,1.5f, 0, 3, 1.5f, 0 };
	public GameObject GameOver;//add-on
	public Text[] summaryTxts;//add-on
	public static GameController Instance;//add-on
	public static bool isLevelFailed  =false;
	/// <summary>
	/// Keeps levelFailed from starting a second countdown while the pre-fail page is up; only Start
	/// clears it.
	/// </summary>
	public static bool IsFailedNow = false;
	public static string WonedReward = "0";
	public delegate void LevelFail();//add-on
	public static event LevelFail levelFailEvent;//add-on
	public delegate void LevelComplete();////add-on
	public static event LevelComplete levelCompleteEvent;////add-on
	public static bool isLevelCompleted =false;
	private bool Watchingvideo = false;
	public Image ContimueTime_img;

	void Start() {
		WonedReward = "0";
		Instance = this;//add-on
		IsFailedNow = false;
	}

	void OnApplicationPause()
	{
	}

	void OnEnable()
	{
		levelFailEvent += levelFailed;//add-on
		levelCompleteEvent += levelCompleted;//add-on
		isLevelFailed = false;//add-on
		isLevelCompleted = false;//add-on
	}
	void OnDisable()
	{
		levelFailEvent -= levelFailed;//add-on
		levelCompleteEvent -= levelCompleted;//add-on
	}
	/// <summary>
	/// Called by iTween on each update with Val rising from 0 to 1 over five seconds, e.g. 0.5
	/// after 2.5 s fills half the image; at 1 the full fail runs unless watchVideoResume has set
	/// Watchingvideo.
	/// </summary>
	public void UpdateText(float Val)
	{
		ContimueTime_img.fillAmount = Val;

		if (Val == 1 && !Watchingvideo) {
			
			MakeFullFail ();
		}

	}

	private void levelFailed()
	{if (!IsFailedNow) {
			IsFailedNow = true;
			Watchingvideo = false;
			prefailPg.SetActive (true);

			// iTween finds UpdateText by its name on this gameObject, so renaming that method
			// stops the countdown.
			iTween.ValueTo (gameObject, iTween.Hash ("from", 0, "to",1, "easetype", iTween.EaseType.linear, "time",5, "onupdate", "UpdateText"));
		}
	}

	public void MakeFullFail()
	{
		Debug.Log("-- level failed "+LevelSelection_BikeMaster.SelectedLevel);
		savepoint = Vector3.one;
		prefailPg.SetActive (false);
		savepoint = Vector3.one;

		if (levelFailRef) {
			levelFailRef.gameObject.SetActive(true);
		}
		// Each full fail takes 100 off the level's running score, clamped between half and all of
		// its fixed score; for level 3 (2000) that gives 1900, then 1800, and never less than
		// 1000.
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] - 100;
		levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel - 1], fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1] / 2, fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1]);
		isLevelFailed = true;
		totalFails++;
		// The fail count wraps to 0 on the fifteenth fail; GoHome also resets it.
		if (totalFails >= 15)
		{
			totalFails = 0;
		}

		// Sounds are stopped five seconds later through Invoke, which finds StopSounds by its
		// name.
		Invoke("StopSounds", 5f);
	}

	void StopSounds(){

		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (1, 0.5f);
			SoundManager.obj.stopBikeSound ();
		}
	}


	void failRunActions()
	{
	}



	public void LevelFailed()
	{
		savepoint = Vector3.one;
		// StopCamera below sets isLevelCompleted, so after a fail a later completion returns early
		// as well.
		if (isLevelCompleted)
		{
			return;
		}


		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(0, 1f);
		}
		if (SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip(0, 0f, " no char sound");
		}

		StopCamera();

		MultiPlayerFinish(false);

	}

	public void levelCompleted()
	{
		savepoint = Vector3.one;
		// Runs once per level: StopCamera sets the flag checked here.
		if (isLevelCompleted)
			return;
		if (SoundManager.obj)
		{
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip(0, 1f);
		}
		if (SoundManager.obj)
		{
			SoundManager.obj.PlaySource3Clip(0, 0f, " no char sound");
		}


		StopCamera();

		if (Menu_BikeMaster.IsMultiPlayer == true)
		{
			MultiPlayerFinish(true);

		}

		else
		{
			Debug.Log("lvcompleted......");

			// The possibly reduced score is captured before the full value is restored, so level 3
			// after two fails awards 1800 and the next attempt starts again at 2000.
			LvlScore = levelscores[LevelSelection_BikeMaster.SelectedLevel - 1];
			levelscores[LevelSelection_BikeMaster.SelectedLevel - 1] = fixedscores[LevelSelection_BikeMaster.SelectedLevel - 1];
			TotalScore = PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
			TotalScore += LvlScore;
			PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);

			lvlCompleteScriptRef.Invoke("Open", 1.5f);

			UnlockNextLevel();

			StartCoroutine(showLevelCompAnim() );

			Debug.Log("--- totalLevelUnlocked"+PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1));

			DisplaySummary();

		}
	}

	public void UnlockNextLevel()
	{


		// Reads the shared unlock count, then the world-specific one for world 1 or 2; the result
		// is written back to the shared key and to that world's key.
		int lastLevelUnlocked = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked, 1);
		if (SelectWorld_BM.selectedWorld == 1)
		{
			lastLevelUnlocked = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wa_Unlocked, 1);
		}
		else if (SelectWorld_BM.selectedWorld == 2)
		{

			lastLevelUnlocked = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1);
		}

		// Advances only when the level played is the highest unlocked and is not a daily
		// challenge, e.g. unlocked 4, level 4 gives 5 and 2000 coins; replaying level 2 changes
		// nothing.
		if ((lastLevelUnlocked == LevelSelection_BikeMaster.SelectedLevel)&& !DailyChallangePage_BM.isDailyChalLevelPlaying)
		{
			lastLevelUnlocked++;
			WonedReward = 2000 + "";
			StoreManager.AddCoins(2000, false);
		}
		Debug.Log("lvl unlocked"+lastLevelUnlocked);
		PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, lastLevelUnlocked);

		if (SelectWorld_BM.selectedWorld == 1)
		{
			PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wa_Unlocked, lastLevelUnlocked);
		}
		else if (SelectWorld_BM.selectedWorld == 2)
		{
			PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, lastLevelUnlocked);

		}

		if (DailyChallangePage_BM.isDailyChalLevelPlaying) {

			// A daily challenge shows 1000 as the reward text, but no coins are added here.
			WonedReward = "1000" ;
		}	

	}

	void RunActionsLC()
	{
	}

	void DisplaySummary()
	{
		
		summaryTxts[0].text = "Level Score :   "+LvlScore;
		summaryTxts[1].text = "Cash Reward :   "+ WonedReward;//tot bonus
		summaryTxts[2].text = "Total Score :   " + PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0);
		// Only the value passed to AdManager is clamped; the saved total is not.
		TotalScore = Mathf.Clamp(TotalScore, 0, 100090);
		AdManager.instance.RunActions(AdManager.PageType.LC, LevelsManager.levelToLoad ,TotalScore);
	}


	void StopCamera()
	{
		isLevelCompleted = true;
	}

	private static Vector3 lcEffectsPos = Vector3.zero;

	/// <summary>
	/// The event has a handler only while a GameController is enabled; it is raised only before
	/// completion.
	/// </summary>
	public static void NotifyLevelFail()
	{
		Debug.Log("Notifying level fail..");
		if (isLevelCompleted ==false)
			levelFailEvent();

	}




	//notify level Complete can be accessed from other scripts=== Use  GameController.NotifyLevelComplete() Iside the function
	public static void NotifyLevelComplete(Vector3 position)
	{
		// Stored six units lower for showLevelCompAnim, which starts from levelCompleted inside
		// this event, so the position is already set.
		lcEffectsPos = position + new Vector3(0, -6, 0);
		Debug.Log("pos to celebrate");
		levelCompleteEvent();

	}



	/// <summary>
	/// Places one effect three units left and up from lcEffectsPos, then three end effects half a
	/// second apart at x offsets 3, 1.5 and 0.
	/// </summary>
	IEnumerator showLevelCompAnim()
		{
		GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems[0]);
		eff.transform.position = lcEffectsPos - new Vector3(zpos[0], -3, 0);
		for (int i = 0; i < 3; i++)
		{
			GameObject eff1 = Instantiate(GameEffectsControler.instance.EndParticleEffects[i]);
			eff1.transform.position = lcEffectsPos - new Vector3(zpos[i] ,0, 0);
			yield return new WaitForSeconds(0.5f);
		}
	}

	public void moreGames()
		{
		AdManager.instance.ShowMoreGames();
	}

	public void GoHome()
		{
		// Loads the menu scene and clears the fail count.
		loading.LoadTheLevel("2StuntmasterMenu");
		totalFails = 0;

		}

	public void MultiPlayerFinish(bool isWin)
	{
	}


	/// <summary>
	/// Setting Watchingvideo makes the countdown's final update skip the full fail while the Resume
	/// reward video plays.
	/// </summary>
	public void watchVideoResume()
	{
		Watchingvideo = true;
		prefailPg.SetActive (false);
		AdManager.instance.ShowRewardVideo(0,AdManager.RewardType.Resume);



	}

}
