/*
 * Plays levels through the Game driver and checks what the level, Stat, the save file and the UI
 * show afterwards. Every test starts from Game.Fresh, most through Level, which also writes a new
 * player's save, sets Stat's chapter, level and level type as the menu's Play would, loads scene 2
 * and waits until the level runs. Place then puts a track object a given distance ahead of the
 * camera, and Is reads the runner's animator state. Stat's fields are static, so a test can read
 * and change them between commands, and the level sees the change.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class LevelTests
{
	// A level as the menu's Play starts it; clear keeps the track empty for what the test places.
	static CameraScript Level(int chapter, int level, bool clear = false, Action<TPCDataSave> save = null)
	{
		// Fresh wipes the data folder and Stat's flags and loads the empty scene 8; Save then
		// writes the new player's save, changed by save if one is given, before the level loads.
		Game.Fresh();
		Game.Save(save);
		Stat.cchap = chapter;
		Stat.Currlvl = level;
		// LvlChapType is indexed from zero, so chapter 1 reads entry 0.
		Stat.LvlType = Stat.LvlChapType[chapter - 1];
		Stat.ResetLvl();
		Stat.NormalLevel = true;
		// LoadScene only records the index and the scene is built at the end of a frame, so the
		// wait below is what lets the level load and start.
		Game.Load(2);
		Game.Run("wait 0.1");
		// Set after the first wait, once the level is running; a tile position this far ahead
		// keeps the stretch before the runner free of track objects, so the test meets only what
		// it places.
		if (clear)
			Stat.NextTilePos = 100000;
		Game.Run("wait 3");
		return Game.Get<CameraScript>();
	}

	/// <summary>
	/// Activates the object and puts it at ground height, ahead units past the camera's x; a
	/// negative ahead such as -1000 parks it behind the runner.
	/// </summary>
	static void Place(GameObject what, float ahead)
	{
		what.SetActive(true);
		what.transform.position = new Vector3(Stat.cam.transform.position.x + ahead, 0, 0);
	}

	/// <summary>
	/// Reads layer 0 of the runner's animator; the tests use it to tell which hit, grab or fall
	/// animation a collision started.
	/// </summary>
	static bool Is(CameraScript level, string state)
	{
		return level.ALinda.GetCurrentAnimatorStateInfo(0).IsName(state);
	}

	[Fact]
	public void ReachingTheGoalWinsSavesTheDistanceAndUnlocks()
	{
		CameraScript level = Level(1, 1);
		// Immortal keeps the runner alive on the generated track, so only reaching the goal can
		// end the run.
		Stat.immortal = true;
		Game.Run("wait 45");
		Assert.True(level.ResultPanel.activeSelf && level.LvlSuccPanel.activeSelf);
		Assert.False(level.LvlFailPanel.activeSelf);
		TPCDataSave save = Game.File();
		// Winning level 1 unlocks level 2, moves Currlvl to it and writes the run's distance,
		// expected between 204 and 206.
		Assert.Equal(2, save.LastUnlockedLevel);
		Assert.InRange(save.Stat_Distance, 204, 206);
		Assert.Equal(2, Stat.Currlvl);

		// Level 10 ends chapter 1: winning it opens chapter 2 and sets LastUnlockedLevel back to
		// 1, and the next-level button goes to scene 5, the story scene.
		level = Level(1, 10, save: s => s.LastUnlockedLevel = 10);
		Stat.immortal = true;
		Game.Run("wait 50");
		save = Game.File();
		Assert.Equal(2, save.ChapterReached);
		Assert.Equal(1, save.LastUnlockedLevel);
		Assert.Equal(2, Stat.cchap);
		Game.Run("click NextLevelClick");
		Assert.Equal(5, Game.Scene);
	}

	[Fact]
	public void DeathOffersAPaidContinueThatDoublesThenGivingUpFails()
	{
		CameraScript level = Level(1, 1);
		Game.Run("wait 20");
		Assert.True(level.ResultPanel.activeSelf && level.LvlEnd_AdContBtn.activeSelf);
		// The text is gems owned over the continue's price: 5 gems in a new save, price 1.
		Assert.Equal("Gems: 5/1", level.NoGemT.text);
		Assert.Equal("Pay 1 gem", level.AdBtnText.text);

		// Kept so the test can check that the continue puts the runner 10 units past where it
		// died.
		float dead = level.transform.position.x;
		Game.Run("click AdBtnClick", "wait 1");
		Assert.Equal(4, Stat.PCData.Gems);
		Assert.Equal(dead + 10, level.transform.position.x);
		Assert.True(level.ResurrBtn.activeSelf);
		Assert.False(level.ResultPanel.activeSelf);

		// With 1 gem and a second continue that costs 2, the continue can't be paid, so its
		// button, the parent of AdBtnText, is hidden.
		Stat.PCData.Gems = 1;
		Game.Run("click UnpauseGame", "wait 30");
		Assert.True(level.ResultPanel.activeSelf);
		Assert.Equal("Gems: 1/2", level.NoGemT.text);
		Assert.False(level.AdBtnText.transform.parent.gameObject.activeSelf);

		Game.Run("click LoseGame");
		Assert.True(level.LvlFailPanel.activeSelf);
		Assert.False(level.LvlEnd_AdContBtn.activeSelf);
		// Running again rebuilds scene 2, so Get finds a new CameraScript, not the one that died.
		Game.Run("click RunAgainClick");
		Assert.Equal(2, Game.Scene);
		Assert.NotSame(level, Game.Get<CameraScript>());
		Game.Run("click BackToMenuClick false");
		Assert.Equal(1, Game.Scene);
	}

	[Fact]
	public void JumpsStrikesAndSlidesMeetWhatIsOnTheTrack()
	{
		CameraScript level = Level(1, 1, clear: true);
		Place(Scenes.Made.Find(g => g.name == "Chest"), 4);
		// The W key reaches the chest 4 units ahead; the prize panel opens with a prize text that
		// isn't empty.
		Game.Run("key W", "wait 1.2");
		Assert.True(level.prizepanel.activeSelf);
		Assert.NotEqual("", level.prizeTxt.text);

		Place(level.HoleSpikes1, 2);
		Game.Run("key W", "wait 1.2");
		Assert.False(level.Stopped);
		// The counts start at 0 in the new save, so one jump over the spiked hole gives 1.
		Assert.Equal(1, Stat.PCData.Stat_JumpHole);

		Place(level.AWD.gameObject, 3);
		Game.Run("key E", "wait 1");
		Assert.False(level.Stopped);
		Assert.Equal(1, Stat.PCData.Stat_KillAny);
		Assert.Equal(1, Stat.PCData.Stat_KillWD);

		// Sliding into a zombie: it hugs her, the kill code its slide kill stands for.
		Place(level.AHZ1.gameObject, 3);
		Game.Run("key S", "wait 0.5");
		Assert.True(level.Stopped);
		Assert.True(Is(level, "HZ1Hug1"));
	}

	[Fact]
	public void EachEnemyIdPassesOrKillsByItsOwnRule()
	{
		CameraScript level = Level(1, 1, clear: true);
		// All four enemies are active but parked 1000 units behind, so the trigger calls below can
		// reach them while the running track never does.
		foreach (GameObject enemy in new[] { level.AWD.gameObject, level.AVinesBottom.gameObject, level.AHZ1.gameObject, level.APrisoner.gameObject })
			Place(enemy, -1000);
		Game.Run("wait 0.05");
		// OnTriggerEnter is not public, so it is called through reflection with the obstacle's
		// collider.
		MethodInfo trigger = typeof(CameraScript).GetMethod("OnTriggerEnter", BindingFlags.NonPublic | BindingFlags.Instance);
		// Each probe clears Stopped, starts the named animation at once (fade 0), lets seconds of
		// play pass if asked, then fires the trigger; true means the runner was not stopped and
		// the move got past.
		Func<GameObject, string, float, bool> passes = (what, move, seconds) =>
		{
			level.Stopped = false;
			level.ALinda.CrossFade(move, 0);
			if (seconds > 0)
				Engine.Frame(seconds / Time.timeScale);
			trigger.Invoke(level, new object[] { what.GetComponent<Collider>() });
			return !level.Stopped;
		};

		// For this enemy a strike passes and counts a kill, a slide passes too, a jump is caught
		// with the enemy's WDJump1 animation, and a second strike fails once 0.7 s of it has
		// played.
		Assert.True(passes(level.AWD.gameObject, "WLHit1", 0));
		Assert.Equal(1, Stat.PCData.Stat_KillWD);
		Assert.True(passes(level.AWD.gameObject, "WLSlide1", 0));
		Assert.False(passes(level.AWD.gameObject, "WLJump1", 0));
		Assert.True(Is(level, "WDJump1"));
		Assert.False(passes(level.AWD.gameObject, "WLHit2", 0.7f));

		// The vines grab a strike (VBGrab1a), let a jump through and stop a slide.
		Assert.False(passes(level.AVinesBottom.gameObject, "WLHit1", 0));
		Assert.True(Is(level, "VBGrab1a"));
		Assert.True(passes(level.AVinesBottom.gameObject, "WLJump2", 0));
		Assert.False(passes(level.AVinesBottom.gameObject, "WLSlide2", 0));

		Assert.True(passes(level.AHZ1.gameObject, "WLHit2", 0));
		Assert.Equal(1, Stat.PCData.Stat_KillJump);
		Assert.True(passes(level.APrisoner.gameObject, "WLJump1", 0));
		Assert.False(passes(level.APrisoner.gameObject, "WLSlide1", 0));
		Assert.True(Is(level, "PHole2Grab1a"));

		// A jump passes the spiked hole 0.5 s into it but falls in at 0.9 s; the fence stops a
		// slide, and the stalactite lets a slide through but stops a jump.
		Assert.True(passes(level.HoleSpikes2, "WLJump1", 0.5f));
		Assert.False(passes(level.HoleSpikes2, "WLJump1", 0.9f));
		Assert.True(Is(level, "WLFall1"));
		Assert.False(passes(level.Fence1, "WLSlide1", 0));
		Assert.True(Is(level, "ObsBottom1"));
		Assert.True(passes(level.Stalactite1, "WLSlide1", 0));
		Assert.False(passes(level.Stalactite1, "WLJump1", 0));
		Assert.True(Is(level, "ObsTop1"));

		Stat.immortal = true;
		// With immortal on, even a plain run into the enemy passes.
		Assert.True(passes(level.AWD.gameObject, "WLRun10", 0));
	}

	[Fact]
	public void RewardedAdsGrantOnlyWhenFinished()
	{
		CameraScript level = Level(1, 1, clear: true);
		// With no ad result arranged, showing the ad opens the fail panel, as a skipped ad does
		// next.
		Game.Run("click ShowTheAdNow");
		Assert.True(level.AdFailPanel.activeSelf);
		level.AdFailPanel.SetActive(false);
		Advertisement.Arrange(ShowResult.Skipped);
		Game.Run("click ShowTheAdNow");
		Assert.True(level.AdFailPanel.activeSelf);
		// Gems stay at the new save's 5 until an ad finishes; a finished ad adds 1, and the file
		// holds it.
		Assert.Equal(5, Stat.PCData.Gems);
		Advertisement.Arrange(ShowResult.Finished);
		Game.Run("click ShowTheAdNow");
		Assert.Equal(6, Game.File().Gems);

		Game.Load(3);
		// Scene 3 is the shop: the first earn-coins click opens AdUnPanel, a failed ad leaves the
		// 2000 coins, and a finished one adds 100, saved and shown.
		Game.Run("wait 2", "click EarnCoinsClick");
		ShopScript shop = Game.Get<ShopScript>();
		Assert.True(shop.AdUnPanel.activeSelf);
		Advertisement.Arrange(ShowResult.Failed);
		Game.Run("click EarnCoinsClick");
		Assert.Equal(2000, Stat.PCData.Coins);
		Advertisement.Arrange(ShowResult.Finished);
		Game.Run("click EarnCoinsClick");
		Assert.Equal(2100, Game.File().Coins);
		Assert.Equal("2100", shop.MyCoinAmount.text);
	}

	[Fact]
	public void PauseFreezesTheRunAndUnpauseResumesAtNineTenths()
	{
		CameraScript level = Level(1, 1, clear: true);
		Game.Run("key Escape");
		Assert.True(level.PauseF.activeSelf);
		Assert.Contains(level.PauseT.text, Stat.LevelPauseString);
		float x = level.transform.position.x;
		Game.Run("wait 1");
		// Paused, the runner doesn't move even though a second of frames passes.
		Assert.Equal(x, level.transform.position.x);
		Game.Run("click UnpauseGame", "wait 0.5");
		// Unpausing sets timeScale to 0.9, not back to 1.
		Assert.Equal(0.9f, Time.timeScale);
		Assert.True(level.transform.position.x > x);
		Assert.False(level.PauseF.activeSelf);
	}

	[Fact]
	public void InfiniteRunKeepsItsHighScore()
	{
		Game.Menu();
		// The menu's infinite-run button loads scene 6, run by CameraScript1; a new save has no
		// high score yet.
		Game.Run("click InfRunPress", "wait 2");
		Assert.Equal(6, Game.Scene);
		Assert.Equal("No high score yet", Game.Get<CameraScript1>().S_Goal1.text);
		// The console is captured for 30 s of play so the test can check that no exception was
		// written.
		string output = Game.Output("wait 30");
		Assert.DoesNotContain("Exception", output);
		Assert.True(Game.Get<CameraScript1>().ResultPanel.activeSelf);
		Assert.Equal(0, Game.Get<CameraScript1>().currRunProg);

		Game.Run("click LoseGame");
		int best = Game.File().InfHighScore[0];
		Assert.True(best > 0);
		Game.Run("click RunAgainClick", "wait 0.05");
		CameraScript1 run = Game.Get<CameraScript1>();
		Assert.Equal("High Score: " + best, run.S_Goal1.text);
		// The marker stands at twice the best score in x, e.g. 300 for a best of 150.
		Assert.Equal(best * 2, run.HighScoreMarker.transform.position.x);
	}

	[Fact]
	public void SceneryFollowsTheChapterAndTheRun()
	{
		// Chapter 3 picks backdrop sprite 8 and shows only chapter object 2; the objects are
		// indexed from zero.
		CameraScript level = Level(3, 1, clear: true);
		BGCanvasScript backdrop = Game.Get<BGCanvasScript>();
		Assert.Same(backdrop.imgpool[8], backdrop.img1.sprite);
		ChObjScript chapterObjects = Game.Get<ChObjScript>();
		Assert.True(chapterObjects.kid[2].activeSelf);
		Assert.False(chapterObjects.kid[0].activeSelf || chapterObjects.kid[1].activeSelf || chapterObjects.kid[3].activeSelf);

		LavaManScript lava = Game.Get<LavaManScript>();
		// Moving the runner straight to x 310 and letting a frame pass makes the lava pieces move:
		// the test expects x 900 and 300.
		level.transform.position = new Vector3(310, 0, 0);
		Game.Run("wait 0.05");
		Assert.Equal(900, lava.mylava[0].transform.position.x);
		Assert.Equal(300, lava.mylava[1].transform.position.x);

		FallingRockScript rock = Game.Get<FallingRockScript>();
		// After 12 s the rock is hidden and its y is at 75.
		Game.Run("wait 12");
		Assert.False(rock.gameObject.activeSelf);
		Assert.Equal(75, rock.transform.position.y);

		EnvSoundScript env = Game.Get<EnvSoundScript>();
		PCSoundScript steps = Game.Get<PCSoundScript>();
		env.PlaySound(1, 2);
		steps.PlayStepSound();
		Assert.True(env.aso[2].isPlaying && steps.StepA.isPlaying);
		env.aso[2].Stop();
		steps.StepA.Stop();
		// With iwantsound off in the save, the same calls play neither sound.
		Stat.PCData.iwantsound = false;
		env.PlaySound(1, 2);
		steps.PlayStepSound();
		Assert.False(env.aso[2].isPlaying || steps.StepA.isPlaying);
	}
}
