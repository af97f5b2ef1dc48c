using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

// Drives the game as the example program joins it: its scenes, its commands, a fresh save each test.
public static class Game
{
	static Game()
	{
		Scenes.Register();
		SceneManager.Register(7, "loading", () => Scenes.Make("loading").AddComponent<LoadingScript>());
		SceneManager.Register(8, "empty", () => { });
	}

	static string folder;

	public static void Fresh(int seed = 1)
	{
		if (folder != null)
			Directory.Delete(folder, true);
		Application.persistentDataPath = folder = Directory.CreateTempSubdirectory().FullName;
		Stat.StatStarted = false;
		Stat.cchap = 0;
		Stat.cam = null;
		Stat.cam1 = null;
		Time.timeScale = 1;
		Engine.QuitRequested = false;
		UnityEngine.Random.InitState(seed);
		Load(8);
	}

	// A save as a new player's, changed before the game reads it.
	public static TPCDataSave Save(Action<TPCDataSave> change = null)
	{
		Stat.Start();
		Stat.LoadGame();
		if (change != null)
			change(Stat.PCData);
		Stat.FileUpdate();
		return Stat.PCData;
	}

	// A new player's menu past its first panel, the save changed before the game reads it.
	public static void Menu(Action<TPCDataSave> change = null)
	{
		Fresh();
		Save(change);
		Load(1);
		Run("wait 2", "click StartBtnPress", "wait 2");
	}

	public static TPCDataSave File()
	{
		return BinS.ReadBin<TPCDataSave>(Path.Combine(Application.persistentDataPath, "ppdf.ssu"));
	}

	public static void Load(int scene)
	{
		Engine.Do(() => SceneManager.LoadScene(scene));
	}

	public static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Player.Run(command);
	}

	public static string Show()
	{
		return Player.Show();
	}

	public static T Get<T>() where T : class
	{
		return Scenes.Find<T>();
	}

	public static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
	}

	// What the game writes on the output while it runs the commands.
	public static string Output(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Run(commands);
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
