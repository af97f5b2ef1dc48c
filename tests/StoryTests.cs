/*
 * Checks the story scene (5): a new player's chapter story pages through to the level and is then
 * marked as seen, and the finale goes back to the menu. The page progress is read from
 * StoryScript's texts and from the save's StoryToShow.
 */
using Xunit;

public class StoryTests
{
	[Fact]
	public void StoryPagesThroughThenTheLevelLoadsAndIsNotShownAgain()
	{
		// For a new player, Play in the menu goes to the story of chapter 1 before any level.
		Game.Menu();
		Game.Run("click PlayBtnPress", "wait 2");
		Assert.Equal(5, Game.Scene);
		StoryScript story = Game.Get<StoryScript>();
		Assert.Equal("Chapter 1 - The Voids of Havak-Kah", story.TitleText.text);
		Assert.Equal(Stat.ChapterStoryString[0, 0], story.StoryText.text);
		Game.Run("click NextPageClick", "click NextPageClick", "click NextPageClick");
		Assert.Equal(Stat.ChapterStoryString[0, 3], story.StoryText.text);
		// StoryToShow is still 1 on the last page; it becomes 2 only when that page is closed and
		// the level loads.
		Assert.Equal(1, Game.File().StoryToShow);

		Game.Run("click NextPageClick");
		Assert.Equal(2, Game.Scene);
		Assert.Equal(2, Game.File().StoryToShow);

		// With StoryToShow at 2, Play in the menu goes straight to the level.
		Game.Load(1);
		Game.Run("wait 2", "click StartBtnPress", "wait 2", "click PlayBtnPress", "wait 2");
		Assert.Equal(2, Game.Scene);

		// Nothing left to show: the level at once.
		Game.Load(5);
		Game.Run("wait 0.05");
		Assert.Equal(2, Game.Scene);
	}

	[Fact]
	public void FinaleGoesBackToTheMenu()
	{
		Game.Fresh();
		// StoryToShow 21 shows the ten finale pages; closing the last goes to the menu and saves
		// 22.
		Game.Save(s => { s.ChapterReached = 21; s.StoryToShow = 21; });
		Game.Load(5);
		Game.Run("wait 0.05");
		StoryScript story = Game.Get<StoryScript>();
		Assert.Equal(Stat.FinaleStory[0], story.StoryText.text);
		for (int page = 1; page < 10; page++)
			Game.Run("click NextPageClick");
		Assert.Equal(Stat.FinaleStory[9], story.StoryText.text);
		Game.Run("click NextPageClick");
		Assert.Equal(1, Game.Scene);
		Assert.Equal(22, Game.File().StoryToShow);
	}
}
