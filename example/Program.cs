// The start: builds the level's scene, then sends GameController the events of the arguments.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
	/// <summary>
	/// Loads the scene first, since that clears earlier objects and pending calls, then adds the
	/// managers before the GameController, so their Awake has already set the static instances when
	/// the controller is added.
	/// </summary>
	public static GameController BuildScene()
	{
		SceneManager.LoadScene("Level");
		SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
		sound.bgMusic = new AudioSource { name = "music" };
		sound.source1 = new AudioSource { name = "effects" };
		sound.source3 = new AudioSource { name = "character" };
		sound.bikeSound = new AudioSource { name = "engine" };
		// Clips are picked by index, so this order makes index 0 the finish clip and index 1 the
		// fail clip.
		sound.source1Clips = new[] { new AudioClip { name = "finish" }, new AudioClip { name = "fail" } };
		sound.source3Clips = new[] { new AudioClip { name = "voice" } };
		new GameObject("AdManager").AddComponent<AdManager>();
		GameEffectsControler effects = new GameObject("GameEffects").AddComponent<GameEffectsControler>();
		effects.particleSystems = new[] { new GameObject("confetti") };
		effects.EndParticleEffects = new[] { new GameObject("firework0"), new GameObject("firework1"), new GameObject("firework2") };
		GameController game = new GameObject("GameController").AddComponent<GameController>();
		game.prefailPg = Page("continue page");
		game.levelFailRef = Page("fail page").AddComponent<Levelfail>();
		game.lvlCompleteScriptRef = Page("complete page").AddComponent<LevelComplte_BikeMaster>();
		game.summaryTxts = new[] { new Text(), new Text(), new Text() };
		game.ContimueTime_img = new Image();
		// Plays one 0.02 s frame, so each component's Start, queued at zero delay, runs before any
		// event is sent.
		Time.Play(Time.deltaTime);
		return game;
	}

	/// <summary>
	/// The page is deactivated before any page script is added, so Awake and OnEnable of those
	/// scripts do not run when they are added.
	/// </summary>
	static GameObject Page(string name)
	{
		GameObject page = new GameObject(name);
		page.SetActive(false);
		return page;
	}

	static void Main(string[] args)
	{
		GameController game = BuildScene();
		// Events run in order, and level, world and wait also take the next argument: level 3
		// crash wait 5 selects level 3, sends a crash, then plays 5 / 0.02 = 250 frames.
		for (int i = 0; i < args.Length; i++)
		{
			string name = args[i];
			switch (name)
			{
				case "level": LevelSelection_BikeMaster.SelectedLevel = LevelsManager.levelToLoad = int.Parse(args[++i]); break;
				case "world": SelectWorld_BM.selectedWorld = int.Parse(args[++i]); break;
				case "daily": DailyChallangePage_BM.isDailyChalLevelPlaying = true; break;
				case "multi": Menu_BikeMaster.IsMultiPlayer = true; break;
				case "crash": GameController.NotifyLevelFail(); break;
				case "video": game.watchVideoResume(); break;
				case "finish": GameController.NotifyLevelComplete(new Vector3(100, 10, 0)); break;
				case "lose": game.LevelFailed(); break;
				case "home": game.GoHome(); break;
				case "more": game.moreGames(); break;
				case "wait": Time.Play(float.Parse(args[++i])); break;
				// An unknown event ends the run at once and skips the summary lines.
				default: Console.WriteLine("unknown event: " + name); return;
			}
			Console.WriteLine($"{Time.time:0.00}s {name}: continue page {game.prefailPg.activeSelf} (fill {game.ContimueTime_img.fillAmount:0.00}), fail page {game.levelFailRef.gameObject.activeSelf}, complete page {game.lvlCompleteScriptRef.gameObject.activeSelf}");
		}
		// Printed once, after all events; a text that was never set prints an empty line.
		foreach (Text summary in game.summaryTxts)
			Console.WriteLine(summary.text);
	}
}
