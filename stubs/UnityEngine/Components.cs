// Stand-in for the Unity engine's built-in components and assets (not the engine itself): they keep
// their values; nothing is rendered, heard or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		string entry, state;
		float time;
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		// The first state given is the entry state: it loops, and any other state goes back to it once played.
		public void Play(string stateName)
		{
			if (entry == null)
				entry = stateName;
			state = stateName;
			time = 0;
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			Play(stateName);
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state, time);
		}

		// A blank clip lasts one second.
		internal void Advance(float seconds)
		{
			if (state == null)
				return;
			time += seconds;
			if (state != entry && time >= 1)
				Play(entry);
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		public readonly float normalizedTime;

		internal AnimatorStateInfo(string state, float normalizedTime)
		{
			this.state = state;
			this.normalizedTime = normalizedTime;
		}

		public bool IsName(string name)
		{
			return name == state;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public float time;
		bool paused;
		public bool isPlaying { get; private set; }

		// As in the engine, a disabled source does not play.
		public void Play()
		{
			isPlaying = enabled;
			paused = false;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = paused;
			paused = false;
		}

		public void Stop()
		{
			isPlaying = paused = false;
			time = 0;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	// There is no renderer: a probe has nothing to render.
	public class ReflectionProbe : Behaviour
	{
		public void RenderProbe()
		{
		}
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 offset;
			offsets.TryGetValue(name, out offset);
			return offset;
		}

		public void SetTextureOffset(string name, Vector2 value)
		{
			offsets[name] = value;
		}
	}

	public class Renderer : Component
	{
		Material instance;

		public Material material
		{
			get { return instance ?? (instance = new Material { name = name }); }
			set { instance = value; }
		}
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Material skybox;
		public static float ambientIntensity;
	}
}
