/*
 * Drives the menu scenes through the Game driver: the logo and loading screens (scenes 0 and 7),
 * chapter and level select, options, cheat codes, links and quitting in the menu (scene 1). Each
 * test starts from Game.Fresh, directly or through Game.Menu, which also writes a changed
 * new-player save and moves past the menu's first panel. The results are read from the scene
 * scripts' fields, from Game.Show's text dump or from the console output that Game.Output
 * captures.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Fact]
	public void LogoShowsTheLoadingBarThenTheMenuAndLoadingScreenLoadsTheMenu()
	{
		Game.Fresh();
		Game.Load(0);
		DonLogoScript logo = Game.Get<DonLogoScript>();
		Game.Run("wait 0.5");
		Assert.False(logo.loadingbar.activeSelf);
		// Waits in steps of 0.03 s, at most 20 of them, until the loading bar shows; the scene is
		// still 0 then, and the menu loads about 0.2 s later.
		for (int frame = 0; frame < 20 && !logo.loadingbar.activeSelf; frame++)
			Game.Run("wait 0.03");
		Assert.True(logo.loadingbar.activeSelf);
		Assert.Equal(0, Game.Scene);
		Game.Run("wait 0.03");
		Assert.True(logo.pbar.rectTransform.localScale.x > 0);
		Game.Run("wait 0.2");
		Assert.Equal(1, Game.Scene);

		// Scene 7 holds only a LoadingScript, which goes on to the menu after a short wait.
		Game.Load(7);
		Game.Run("wait 0.4");
		Assert.Equal(7, Game.Scene);
		Game.Run("wait 0.2");
		Assert.Equal(1, Game.Scene);
	}

	[Fact]
	public void ChapterAndLevelSelectStopAtWhatIsUnlocked()
	{
		// The save has chapter 3 reached with level 4 unlocked, so the menu opens on chapter 3,
		// level 4.
		Game.Menu(s => { s.ChapterReached = 3; s.LastUnlockedLevel = 4; });
		GameScript menu = Game.Get<GameScript>();
		Assert.Contains("text UIChText: Chapter 3\ntext UIChDesc: The Jewel Valley\ntext CurrLvlText: 4\n", Game.Show());

		// Going up from level 4 stays at 4, the last unlocked level.
		Game.Run("click LvlSelUpPress", "click MoveCam true", "wait 3");
		Assert.Equal("4", menu.CurrLvlText.text);
		Assert.Equal("Chapter 3", menu.UIChText.text);
		// Five presses down from 4 stop at 1, and the down button is then hidden.
		for (int i = 0; i < 5; i++)
			Game.Run("click LvlSelDownPress");
		Assert.Equal("1", menu.CurrLvlText.text);
		Assert.False(menu.lvlseldownbtn.activeSelf);

		// In chapter 2, already passed, one press up shows level 10, so LastUnlockedLevel doesn't
		// limit it.
		Game.Run("key LeftArrow", "wait 3", "click LvlSelUpPress");
		Assert.Equal("Chapter 2", menu.UIChText.text);
		Assert.Equal("10", menu.CurrLvlText.text);
		// At the example's frame time the slide from chapter 2 lands exactly on chapter 3's x.
		Game.Run("key RightArrow", "wait 2");
		Assert.Contains("text UIChText: Chapter 3\n", Game.Show());
		Game.Run("key LeftArrow", "wait 2");
		Assert.Equal("Chapter 2", menu.UIChText.text);
		// Two slides left from chapter 2 reach chapter 1, whose left button is hidden.
		Game.Run("click MoveCam false", "wait 3", "click MoveCam false", "wait 3");
		Assert.Equal("Chapter 1", menu.UIChText.text);
		Assert.Equal("The Voids of Havak-Kah", menu.UIChDesc.text);
		Assert.False(menu.leftbtn.activeSelf);
	}

	[Fact]
	public void OptionsLoadFromTheSaveAndAreWrittenOnConfirm()
	{
		Game.Fresh();
		// Music is turned off in the save before the menu reads it, so the options panel's toggle
		// starts off.
		Game.Save(s => s.iwantmusic = false);
		Game.Load(1);
		Game.Run("wait 2", "click OptionsBtnPress");
		GameScript menu = Game.Get<GameScript>();
		Assert.False(menu._music.isOn);
		Assert.True(menu._sfx.isOn);

		Game.Run("toggle _sfx", "toggle _music");
		// Toggling alone writes nothing: the file keeps the old values until OptionsYesPress.
		Assert.True(Game.File().iwantsfx);
		Game.Run("click OptionsYesPress");
		Assert.False(Game.File().iwantsfx);
		Assert.True(Game.File().iwantmusic);
	}

	/// <summary>
	/// Each character is a separate cheat-button click, and every code is followed by a click of x.
	/// </summary>
	static void Type(string code)
	{
		foreach (char c in code)
			Game.Run("click PressCheatBtn " + c);
		Game.Run("click PressCheatBtn x");
	}

	[Fact]
	public void CheatCodesSetTheirFlagsAndTheLevelShowsTheCheatOutfit()
	{
		// With StoryToShow at 2, Play goes straight to the level (scene 2), not the story.
		Game.Menu(s => s.StoryToShow = 2);
		Type("cagedbeachbabe");
		Type("beheadedhag");
		// Later codes can clear earlier flags: the third clears cheat3 and the fourth clears
		// cheat1.
		Assert.True(Stat.cheat0 && Stat.cheat1 && Stat.cheat3);
		Type("deacidifieddeadhead");
		Assert.True(Stat.cheat2);
		Assert.False(Stat.cheat3);
		Type("deifiedcicada");
		Assert.True(Stat.cheat4);
		Assert.False(Stat.cheat1);
		Type("nocode");
		Assert.Equal("", Game.Get<GameScript>().CheatText.text);

		Game.Run("click PlayBtnPress", "wait 2");
		Assert.Equal(2, Game.Scene);
		CameraScript level = Game.Get<CameraScript>();
		// The level shows the cheat outfit's parts and hides the default top and bottom.
		Assert.True(level.cheatbottom1.activeSelf && level.cheattop2.activeSelf);
		Assert.False(level.cheattop1.activeSelf || level.cheatbottom2.activeSelf);
		Assert.False(level.dress._top[0].activeSelf || level.dress._bottom[0].activeSelf);
	}

	[Fact]
	public void LinksOpenTheirPagesAndExitOrEscapeQuits()
	{
		Game.Fresh();
		Game.Save();
		Game.Load(1);
		// Both link buttons write an OpenURL line on the console instead of opening a page.
		string output = Game.Output("wait 2", "click PatreonPress", "click WebsitePress");
		Assert.Contains("OpenURL http://www.patreon.com/examplestudio\nOpenURL http://www.studio.example\n", output);
		Assert.False(Engine.QuitRequested);

		// Pressed while the fade from Start clears, the fade back lands exactly on full.
		Game.Run("click StartBtnPress", "wait 1", "click ExitBtnPress", "wait 1");
		Assert.True(Engine.QuitRequested);

		// A new save's menu, still on its first panel once the camera's slide ends (at 25 frames a second).
		Game.Fresh();
		Game.Save();
		Game.Load(1);
		// 125 frames of 0.04 s are 5 seconds of play.
		for (int frame = 0; frame < 125; frame++)
			Engine.Frame(0.04f);
		Game.Run("key Escape");
		Assert.True(Engine.QuitRequested);
	}
}
