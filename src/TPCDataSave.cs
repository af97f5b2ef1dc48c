/*
 * Holds the saved game state: audio toggles, progress, unlocks, equipment, currencies, statistics,
 * goals and high scores, marked Serializable so a binary formatter can store it as one object.
 */
using System;

[Serializable]
public class TPCDataSave
{
	public bool iwantmusic;
	public bool iwantsfx;
	public bool iwantsound;

	public int ChapterReached;

	public int LastUnlockedLevel;

	/// <summary>
	/// The array lengths set here apply only to new instances; a loaded save keeps the array
	/// lengths that were stored in the file.
	/// </summary>
	public int[] UnlockedItem = new int[7];

	public int[] Equipped = new int[7];

	public int[] Collectibles = new int[6];

	public int Coins;

	public int Gems;

	public int StoryToShow;

	public int Version;

	public int Stat_Distance;

	public int Stat_KillAny;

	public int Stat_KillWD;

	public int Stat_JumpHole;

	public int Stat_KillJump;

	public int Stat_BuyArmor;

	public int Stat_Collect;

	public int Stat_EarnCoin;

	public int Stat_EarnGem;

	public int Stat_BuyAny;

	public int Stat_BuySilver;

	public int[] GoalsInt = new int[20];

	public int[] InfHighScore = new int[20];
}
