/*
 * Checks Stat's rules directly: goal tiers, the remapping of rotation presets, the run speed's
 * bounce and the wounds DressHer shows per chapter. Runner builds only what Stat needs, a camera
 * and a disabled CameraScript, so Stat.Update can be stepped by hand.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void UpGoalOpensOneTierACallAndCopiesOnlyIntoLiveSlots()
	{
		Stat.PCData = new TPCDataSave { Stat_EarnCoin = 7, Stat_KillAny = 8, Stat_BuySilver = 9, Stat_Distance = 10, Stat_JumpHole = 11 };
		for (int i = 0; i < 20; i++)
			Stat.PCData.GoalsInt[i] = i < 8 ? -2 : -1;
		Stat.UpGoal();
		// One call opens only slots 8 to 11, copying the earn-coin, kill, buy-silver and distance
		// counts (7, 8, 9, 10) into them.
		Assert.Equal(new[] { -2, -2, -2, -2, -2, -2, -2, -2, 7, 8, 9, 10, -1, -1 }, Stat.PCData.GoalsInt[0..14]);

		Stat.UpGoal();
		Assert.Equal(-1, Stat.PCData.GoalsInt[12]);
	}

	static CameraScript Runner()
	{
		Game.Fresh();
		Stat.Start();
		Stat.NormalLevel = true;
		Stat.MyCam = Scenes.Make("camera").AddComponent<Camera>();
		// Stat needs a camera script; the frames here are Stat's own, not the level's.
		Stat.cam = Scenes.Make("runner").AddComponent<CameraScript>();
		Stat.cam.enabled = false;
		return Stat.cam;
	}

	[Fact]
	public void SetRotPRemapsPerLevelType()
	{
		CameraScript runner = Runner();
		// Each row is the level type, the value given to SetRotP and the rotp expected, e.g. type
		// 5 with 3 gives 4; the camera script's OrPos x must follow that preset.
		int[,] cases = { { 0, 5, 0 }, { 0, 8, 7 }, { 4, 6, 0 }, { 5, 3, 4 }, { 5, 5, 6 }, { 5, 7, 8 }, { 5, 2, 2 }, { 1, 7, 8 }, { 3, 12, 9 }, { 2, -2, 0 } };
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			Stat.LvlType = cases[i, 0];
			Stat.SetRotP(cases[i, 1]);
			Assert.Equal(cases[i, 2], Stat.rotp);
			Assert.Equal(Stat.rotpreset[cases[i, 2]].Pos.x, runner.OrPos.x);
		}
	}

	[Fact]
	public void BounceSpeedDropsToZeroWaitsAndClimbsBack()
	{
		Runner();
		Stat.RunSpeed = 10;
		Stat.BounceSpeed();
		List<float> speeds = new List<float>();
		// 60 frames of 1/30 s are 2 s: the speed reaches 0 at frame 19 or 20, stays there for 8 to
		// 10 frames, and is back at 10 by the last.
		for (int frame = 0; frame < 60; frame++)
		{
			Engine.Frame(1f / 30);
			Stat.Update();
			speeds.Add(Stat.RunSpeed);
		}
		int firstZero = speeds.IndexOf(0);
		Assert.InRange(firstZero, 19, 20);
		Assert.InRange(speeds.LastIndexOf(0) - firstZero, 8, 10);
		Assert.Equal(10, speeds[59]);
		Assert.False(Stat.BounceSpeedFade || Stat.FadeRunSpeedDown);
	}

	[Fact]
	public void DressHerShowsWoundsByChapter()
	{
		Game.Fresh();
		Game.Save();
		Game.Load(3);
		Game.Run("wait 0.05");
		DressScript dress = Game.Get<DressScript>();
		// Each row is a chapter and the count of wounds shown: 3 at chapter 7, and 10 from chapter
		// 20 on.
		int[,] cases = { { 0, 0 }, { 1, 0 }, { 3, 1 }, { 7, 3 }, { 20, 10 }, { 25, 10 } };
		for (int i = 0; i < cases.GetLength(0); i++)
		{
			Stat.cchap = cases[i, 0];
			dress.DressHer();
			Assert.Equal(cases[i, 1], System.Array.FindAll(dress.Wound, w => w.activeSelf).Length);
		}
	}
}
