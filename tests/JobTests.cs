/*
 * Drives the game scripts through the stub engine and ad plug-ins, checking what they log, which
 * level they load and which objects they switch on. xUnit makes a new JobTests for each test, and
 * its constructor clears the scene, coroutines, log, prefs, ad caches, held keys and social
 * platform, so no test sees another's leftovers. Level wires every GameObject field of
 * FireBeamScript before sending Start. Most checks compare Debug.log, so the order in which
 * scripts log is part of what they assert.
 */
using System;
using System.Linq;
using System.Reflection;
using AppodealAds.Unity.Api;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// One test for each thing the player can do, then the branches they rest on; each starts with no scene and no ad.
public class JobTests
{
	static FieldInfo[] objects = typeof(FireBeamScript).GetFields().Where(f => f.FieldType == typeof(GameObject)).ToArray();

	public JobTests()
	{
		// Also sets the current level name to Test, which is the level
		// RestartClearsTheScoreAndReloadsTheLevel expects to be reloaded.
		Application.LoadLevel("Test");
		Debug.log.Clear();
		PlayerPrefs.DeleteAll();
		Appodeal.loaded.Clear();
		AppLovin.preloaded = false;
		Chartboost.cached.Clear();
		Input.held.Clear();
		Input.before.Clear();
		Social.Active = null;
	}

	static T Attach<T>() where T : MonoBehaviour, new() { return new GameObject().AddComponent<T>(); }
	static GameObject Inactive() { var o = new GameObject(); o.SetActive(false); return o; }
	static GameObject Enemy() { return new GameObject { tag = "Surrender" }; }

	/// <summary>
	/// selectedbus must be set, and any enemies made, before Start, which reads both.
	/// </summary>
	static FireBeamScript Level(string bus)
	{
		PlayerPrefs.SetString("selectedbus", bus);
		var level = Attach<FireBeamScript>();
		foreach (var field in objects)
			field.SetValue(level, Inactive());
		level.SendMessage("Start");
		return level;
	}

	[Fact]
	public void MenuStartUpPreloadsAdsShowsTheBannerAndSignsIn()
	{
		Time.timeScale = 0;
		Attach<playgame>().SendMessage("Start");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "AppLovin: initialized", "Appodeal: location check skipped", "Appodeal: confirmed 2", "Appodeal: AppLovin off",
			"Appodeal: chartboostads off", "Appodeal: initialized YOUR_APPODEAL_APP_KEY 135", "Appodeal shows 8", "Play Games: signed in" }, Debug.log);
		Assert.True(AppLovin.preloaded && Chartboost.cached.Contains(CBLocation.Default) && Social.localUser.authenticated);
		Assert.True(Appodeal.loaded.SetEquals(new[] { 1, 2, 128 }));
	}

	[Fact]
	public void PlayLoadsModeSelection()
	{
		Attach<playgame>().OnMouseDown();
		Assert.Equal("Mode_Selection", Application.loadedLevelName);
	}

	[Fact]
	public void LeaderboardOpensOnlyOnceSignedIn()
	{
		var menu = Attach<playgame>();
		PlayGamesPlatform.Activate();
		// The platform is active but not yet signed in, so nothing opens; the sign-in done by
		// Start is what lets the second call through.
		menu.LeaderBoard();
		Assert.Empty(Debug.log);
		menu.SendMessage("Start");
		menu.LeaderBoard();
		Assert.Equal("Play Games: leaderboard opened", Debug.log.Last());
	}

	[Fact]
	public void BackToMainMenuShowsAnAdThenLoadsAfterOneSecondOfGameTime()
	{
		Appodeal.cache(Appodeal.INTERSTITIAL);
		AppLovin.PreloadInterstitial();
		// At time scale 0 the five-second frame takes nothing off the wait; at scale 1 the
		// one-second wait is 0.4 after the first 0.6 frame and -0.2 after the second, so only then
		// does the coroutine resume and load MainMenu.
		Time.timeScale = 0;
		Attach<playgame>().OnMouseDown2();
		MonoBehaviour.StepFrame(5);
		Time.timeScale = 1;
		MonoBehaviour.StepFrame(0.6f);
		// Both networks were ready, yet only Appodeal is logged.
		Assert.Equal(new[] { "Appodeal shows 1" }, Debug.log);
		MonoBehaviour.StepFrame(0.6f);
		Assert.Equal("MainMenu", Application.loadedLevelName);

		// show removed the Appodeal interstitial and the AppLovin flag is cleared here, so this
		// click logs no ad when made.
		AppLovin.preloaded = false;
		Debug.log.Clear();
		Attach<playgame>().OnMouseDown2();
		Assert.Empty(Debug.log);
	}

	[Fact]
	public void WithoutAnAppodealAdEachScreenShowsAppLovin()
	{
		var level = Attach<FireBeamScript>();
		level.YouWon = Inactive();
		var pause = Attach<resume>();
		pause.pausemenu = new GameObject();
		foreach (var click in new Action[] { Attach<playgame>().OnMouseDown2, () => level.SendMessage("FixedUpdate"),
			Attach<restartlevel>().OnMouseDown, pause.OnMouseDown, pause.nextlevel })
		{
			// Showing clears the preload, so it is renewed before each action; with nothing cached
			// at Appodeal, each action falls back to AppLovin.
			AppLovin.PreloadInterstitial();
			click();
		}
		Assert.Equal(5, Debug.log.Count(l => l == "AppLovin shows interstitial"));
	}

	[Theory]
	[InlineData("bus1", "MegatronX MegatronControls MegatronCamera MegatronMissileJoystick")]
	[InlineData("bus2", "Tron TronControls TronCamera TronMissileJoystick")]
	[InlineData("bus3", "")]
	public void LevelStartActivatesTheChosenVehicleAndCountsEnemies(string bus, string active)
	{
		Enemy();
		Enemy();
		var level = Level(bus);
		Assert.Equal(active, string.Join(" ", objects.Where(f => ((GameObject)f.GetValue(level)).activeSelf).Select(f => f.Name)));
		Assert.Equal(2, level.EnemyCount);
		Assert.True(Appodeal.loaded.SetEquals(new[] { 1, 2, 128 }) && AppLovin.preloaded);
	}

	[Fact]
	public void LevelWonOnceEveryEnemySurrenders()
	{
		var enemy = Enemy();
		var level = Level("bus1");
		level.SendMessage("FixedUpdate");
		Assert.False(level.YouWon.activeSelf);
		enemy.SetActive(false);
		level.SendMessage("FixedUpdate");
		Assert.True(level.YouWon.activeSelf);
		// The win screen is switched off and type 2 is cached again; the next pass shows that ad
		// instead of reopening the screen, and it is the only ad logged in this test.
		level.YouWon.SetActive(false);
		Appodeal.cache(2);
		level.SendMessage("FixedUpdate");
		Assert.False(level.YouWon.activeSelf);
		Assert.Equal(new[] { "Appodeal shows 2" }, Debug.log);
	}

	[Fact]
	public void ReplayLoadsLevel1()
	{
		Attach<FireBeamScript>().OnClick();
		Assert.Equal("Level1", Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialogOpensOnceEscapeIsPressed()
	{
		var quit = Attach<quitdialogueopen>();
		quit.exitdialoguebox = Inactive();
		quit.SendMessage("Start");
		// Audio is paused after Start, so the Update without Escape is what turns it back on.
		AudioListener.pause = true;
		quit.SendMessage("Update");
		Assert.False(AudioListener.pause || quit.exitdialoguebox.activeSelf);
		Input.held.Add(KeyCode.Escape);
		quit.SendMessage("Update");
		Assert.True(quit.exitdialoguebox.activeSelf);
		// StepFrame(0) copies the held Escape into Input.before, so this Update sees no fresh
		// press, yet it still shows the interstitial cached just before.
		Chartboost.cacheInterstitial(CBLocation.Default);
		MonoBehaviour.StepFrame(0);
		quit.SendMessage("Update");
		Assert.Equal(new[] { "Chartboost shows interstitial" }, Debug.log);
	}

	[Fact]
	public void RestartClearsTheScoreAndReloadsTheLevel()
	{
		PlayerPrefs.SetInt("totalscore", 40);
		Time.timeScale = 0;
		AudioListener.pause = true;
		Appodeal.cache(128);
		Attach<restartlevel>().OnMouseDown();
		// The ad shows before the reload, and the level reloaded is the current one, Test.
		Assert.Equal(new[] { "Appodeal shows 128", "Level loaded: Test" }, Debug.log);
		Assert.Equal(0, PlayerPrefs.GetInt("totalscore"));
		Assert.False(AudioListener.pause);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ResumeUndoesThePause()
	{
		var pause = Attach<resume>();
		pause.pausemenu = new GameObject();
		Time.timeScale = 0;
		AudioListener.pause = true;
		Appodeal.cache(2);
		pause.OnMouseDown();
		Assert.Equal(new[] { "Appodeal shows 2" }, Debug.log);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause || pause.pausemenu.activeSelf);
	}

	[Fact]
	public void NextLevelSavesAndLoadsIt()
	{
		var pause = Attach<resume>();
		pause.levelname = "Level2";
		Appodeal.cache(2);
		pause.nextlevel();
		Assert.Equal(new[] { "Appodeal shows 2", "Level loaded: Level2" }, Debug.log);
		Assert.Equal("Level2", PlayerPrefs.GetString("savedlevel"));
	}

	[Fact]
	public void ScoreOfOneOrMoreIsReportedAsAWholeNumber()
	{
		PlayGamesPlatform.Activate();
		PlayerPrefs.SetFloat("Score", 0.9f);
		// 0.9 logs no report and 3.7 reports 3, cut rather than rounded; Single checks that only
		// one Play Games line appears.
		Attach<uityadsshow>().SendMessage("Start");
		PlayerPrefs.SetFloat("Score", 3.7f);
		Attach<uityadsshow>().SendMessage("Start");
		Assert.Equal("Play Games: score 3 reported to YOUR_LEADERBOARD_ID", Assert.Single(Debug.log.Where(l => l.StartsWith("Play"))));
	}
}
