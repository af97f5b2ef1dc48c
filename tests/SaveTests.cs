/*
 * Checks that the save file ppdf.ssu is created, written and read back, that it outlives a restart
 * of Stat, and that a file holding another type is refused. Parallel tests are turned off for the
 * whole assembly, since Stat is static and Game.Fresh deletes and replaces the shared data folder.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	[Fact]
	public void NewSaveIsWrittenAndReadBack()
	{
		Game.Fresh();
		Stat.Start();

		// With no file, LoadGame returns false and writes a new save with 2000 coins and 5 gems.
		Assert.False(Stat.LoadGame());
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "ppdf.ssu")));
		Assert.Equal(2000, Stat.PCData.Coins);

		Stat.PCData.Coins = 1234;
		Stat.FileUpdate();
		Stat.PCData = new TPCDataSave();
		Assert.True(Stat.LoadGame());
		Assert.Equal(1234, Stat.PCData.Coins);
		Assert.Equal(5, Stat.PCData.Gems);
	}

	[Fact]
	public void SaveSurvivesARestartAndAFileOfAnotherTypeIsRefused()
	{
		Game.Fresh();
		Game.Save();
		Game.Load(3);
		Game.Run("wait 2", "click BuyGemsClick");

		// Clearing StatStarted makes the menu start Stat again and read the file, as a restart
		// would; buying a gem cost 100 coins.
		Stat.StatStarted = false;
		Game.Load(1);
		Game.Run("wait 0.1");
		Assert.Equal(1900, Stat.PCData.Coins);
		Assert.Equal(6, Stat.PCData.Gems);

		BinS.WriteBin(Path.Combine(Application.persistentDataPath, "ppdf.ssu"), new System.Collections.Generic.List<int> { 1 });
		// The refused file leaves the data in memory as it was.
		Assert.False(Stat.LoadGame());
		Assert.Equal(1900, Stat.PCData.Coins);
	}
}
