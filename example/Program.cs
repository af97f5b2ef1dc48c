// The engine's host part: loads scene 0 and plays the commands read from standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--data")
				Application.persistentDataPath = args[i + 1];
			else if (args[i] == "--seed")
				UnityEngine.Random.InitState(int.Parse(args[i + 1]));
		}
		Scenes.Register();
		Engine.Do(() => SceneManager.LoadScene(0));
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			if (!Player.Run(line))
				break;
		}
	}
}
