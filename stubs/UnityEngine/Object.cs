// Stand-in for the Unity engine's object model (not the engine itself): objects, components,
// transforms and the MonoBehaviour lifecycle that the engine drives in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object tests false like null.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		internal readonly Scene scene;

		public GameObject(string name)
		{
			this.name = name;
			scene = SceneManager.current;
			scene.objects.Add(this);
			Add(new RectTransform());
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			if (!value)
			{
				active = false;
				return;
			}
			List<MonoBehaviour> sleeping = Asleep();
			active = true;
			foreach (MonoBehaviour b in sleeping)
				if (b.gameObject.activeInHierarchy)
					Engine.Enabled(b);
		}

		// The behaviours of this object and its children that are not active in the hierarchy.
		List<MonoBehaviour> Asleep()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject g in scene.objects)
			{
				for (Transform t = g.transform; t != null; t = t.parent)
					if (t.gameObject == this)
					{
						if (!g.activeInHierarchy)
							foreach (Component c in g.components)
								if (c is MonoBehaviour)
									found.Add((MonoBehaviour)c);
						break;
					}
			}
			return found;
		}

		public T GetComponent<T>() where T : class
		{
			return GetComponent(typeof(T)) as T;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					found.Add(c as T);
			return found.ToArray();
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c) && !c.destroyed)
					return c;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)Add(new T());
		}

		public Component AddComponent(Type type)
		{
			return Add((Component)Activator.CreateInstance(type));
		}

		Component Add(Component c)
		{
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour && activeInHierarchy)
				Engine.Enabled((MonoBehaviour)c);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3(1, 1, 1);
		// Set by the host; the local position is kept as it is.
		public Transform parent;

		// Rotation and scale are not applied: the position is the parent's plus the local one.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return parent == null ? localEulerAngles : parent.eulerAngles + localEulerAngles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}

		public void Rotate(Vector3 angles)
		{
			localEulerAngles += angles;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin;
		public Vector2 anchorMax;
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled
		{
			get { return on; }
			set
			{
				bool was = on;
				on = value;
				if (value && !was && this is MonoBehaviour && gameObject.activeInHierarchy)
					Engine.Enabled((MonoBehaviour)this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the named method up to its first yield at once; the engine resumes it on later frames.
		public Coroutine StartCoroutine(string methodName)
		{
			IEnumerator routine = (IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null);
			Coroutine co = new Coroutine(this, routine);
			if (co.Next())
				gameObject.scene.coroutines.Add(co);
			return co;
		}
	}
}
