// The engine's host part: turns a player's typed commands into the frames, key presses, taps and
// button presses that the game's scripts answer.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player
{
	public const float Frame = 1f / 30;

	// Runs one command; false once the game should end.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : null;
		switch (words.Length == 0 ? "" : words[0])
		{
		case "":
			break;
		case "wait":
			for (int i = (int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Frame); i > 0 && !Engine.QuitRequested; i--)
				Engine.Frame(Frame);
			break;
		case "click":
			Click(arg, words.Length > 2 ? words[2] : null);
			break;
		case "toggle":
			Toggle toggle = Field(arg) as Toggle;
			if (toggle)
				toggle.isOn = !toggle.isOn;
			else
				Console.WriteLine("no toggle " + arg);
			break;
		case "key":
			KeyCode key;
			if (!Enum.TryParse(arg, out key))
			{
				Console.WriteLine("no key " + arg);
				break;
			}
			Input.Press(key);
			Engine.Frame(Frame);
			break;
		case "touch":
			Input.touchCount = 1;
			Engine.Frame(Frame);
			Input.touchCount = 0;
			break;
		case "show":
			Console.Write(Show());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("unknown command " + words[0]);
			break;
		}
		return !Engine.QuitRequested;
	}

	// What a button does: the public method of the first active component of the scene that has it.
	static void Click(string name, string arg)
	{
		foreach (MonoBehaviour script in Scenes.Scripts())
		{
			MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (method == null || !script.enabled || !script.gameObject.activeInHierarchy)
				continue;
			ParameterInfo[] parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			for (int i = 0; i < args.Length; i++)
				args[i] = i == 0 && arg != null ? Convert.ChangeType(arg, parameters[i].ParameterType, CultureInfo.InvariantCulture) : parameters[i].DefaultValue;
			Engine.Do(() => method.Invoke(script, args));
			return;
		}
		Console.WriteLine("no button " + name);
	}

	static object Field(string name)
	{
		foreach (MonoBehaviour script in Scenes.Scripts())
		{
			FieldInfo field = script.GetType().GetField(name);
			if (field != null)
				return field.GetValue(script);
		}
		return null;
	}

	// The scene, every active text, and every active object that a component holds in a GameObject field.
	public static string Show()
	{
		Scene scene = SceneManager.GetActiveScene();
		StringBuilder screen = new StringBuilder("scene " + scene.buildIndex + " " + scene.name + "\n");
		foreach (GameObject g in Scenes.Made)
			foreach (Text text in g.GetComponents<Text>())
				if (g.activeInHierarchy)
					screen.Append("text " + g.name + ": " + text.text + "\n");
		foreach (MonoBehaviour script in Scenes.Scripts())
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				GameObject held = field.GetValue(script) as GameObject;
				GameObject[] many = field.GetValue(script) as GameObject[];
				foreach (GameObject g in many ?? new[] { held })
					if (g && g.activeInHierarchy)
						screen.Append("shown " + g.name + "\n");
			}
		return screen.ToString();
	}
}
