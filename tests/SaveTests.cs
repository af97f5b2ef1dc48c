using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveTests
{
	[Fact]
	public void NewSaveIsWrittenAndReadBack()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Stat.StatStarted = false;
		Stat.Start();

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
}
