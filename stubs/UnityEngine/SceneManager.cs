// Stand-in for the Unity engine's scene manager (not the engine itself): the host registers each scene
// by build index with a builder that makes its objects; loading destroys every object of the old scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public class Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }
		internal readonly List<GameObject> objects = new List<GameObject>();
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
	}

	public static class SceneManager
	{
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
		static int pending = -1;
		// Objects made before the first load belong to an empty scene of their own.
		internal static Scene current = new Scene { name = "", buildIndex = -1 };

		public static void Register(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		public static Scene GetActiveScene()
		{
			return current;
		}

		// Takes effect at the end of the frame.
		public static void LoadScene(int sceneBuildIndex)
		{
			pending = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName)
		{
			foreach (KeyValuePair<int, KeyValuePair<string, Action>> s in scenes)
				if (s.Value.Key == sceneName)
					pending = s.Key;
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			AsyncOperation op = new AsyncOperation(sceneBuildIndex);
			loading.Add(op);
			return op;
		}

		internal static void EndFrame()
		{
			foreach (AsyncOperation op in loading.ToArray())
			{
				op.progress = Math.Min(0.9f, op.progress + 0.3f);
				if (op.progress >= 0.9f && op.allowSceneActivation)
				{
					pending = op.scene;
					op.progress = 1;
					op.isDone = true;
					loading.Remove(op);
				}
			}
			LoadPending();
		}

		internal static void LoadPending()
		{
			if (pending < 0)
				return;
			int index = pending;
			pending = -1;
			foreach (GameObject g in current.objects)
			{
				g.destroyed = true;
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			current = new Scene { name = scenes[index].Key, buildIndex = index };
			Engine.building = true;
			try
			{
				scenes[index].Value();
			}
			finally
			{
				Engine.building = false;
			}
			// Once the scene is built, with its fields set, its active behaviours are enabled.
			foreach (GameObject g in current.objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (c is MonoBehaviour && g.activeInHierarchy)
						Engine.Enabled((MonoBehaviour)c);
		}
	}
}
