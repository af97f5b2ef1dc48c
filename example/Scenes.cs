// The engine's host part: the game's seven scenes, built from the project's own components, with blank
// placeholders where the engine's scenes hold art.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	// Every object the host made for the scene that is loaded, in the order it made them.
	public static readonly List<GameObject> Made = new List<GameObject>();

	// An enemy: its field, its collider's id, the KillMe codes of its three kill animations, and of
	// its kills against a slide and a jump (-1 where it has none).
	static readonly (string name, int id, int[] kills, int slide, int jump)[] Enemies =
	{
		("AWD", 23, new[] { 4, 4, 0 }, -1, 4),
		("AFE", 22, new[] { 0, 0, 0 }, -1, -1),
		("AHZ1", 25, new[] { 5, 6, 6 }, 6, 5),
		("AHZ2", 26, new[] { 7, 8, 7 }, 7, 8),
		("AChains", 21, new[] { 13, 14, 15 }, 14, 15),
		("AVinesTop", 24, new[] { 12, 12, 12 }, -1, 12),
		("AVinesBottom", 27, new[] { 11, 11, 11 }, 11, -1),
		("APrisoner", 29, new[] { 9, 10, 9 }, 10, -1),
		("APrisonerBottom", 28, new[] { 16, 16, 16 }, 16, -1),
		("APrisonerBottom2", 28, new[] { 17, 17, 17 }, 17, -1),
	};

	static readonly (string name, int id)[] Obstacles =
	{
		("HoleSpikes1", 10), ("HoleSpikes2", 10), ("HoleSpikes3", 10), ("HoleGears1", 10),
		("Fence1", 11), ("Fence2", 11), ("Fence3", 11), ("PipeB1", 11), ("SlideRock1", 11), ("SlideRock2", 11),
		("PipeT1", 15), ("Stalactite1", 15), ("Stalactite2", 15),
	};

	public static void Register()
	{
		Add(0, "logo", Logo);
		Add(1, "menu", Menu);
		Add(2, "level", () => Level(false));
		Add(3, "shop", Shop);
		Add(4, "goals", Goals);
		Add(5, "story", Story);
		Add(6, "infinite run", () => Level(true));
	}

	static void Add(int index, string name, Action build)
	{
		SceneManager.Register(index, name, () =>
		{
			Made.Clear();
			build();
		});
	}

	public static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent)
			g.transform.parent = parent.transform;
		g.SetActive(active);
		Made.Add(g);
		return g;
	}

	// The scene's instance of one of the project's component types.
	public static T Find<T>() where T : class
	{
		return (T)(object)Find(typeof(T));
	}

	static Component Find(Type type)
	{
		foreach (GameObject g in Made)
			if (g && g.GetComponent(type))
				return g.GetComponent(type);
		return null;
	}

	// The project's own components of the scene.
	public static List<MonoBehaviour> Scripts()
	{
		List<MonoBehaviour> found = new List<MonoBehaviour>();
		foreach (GameObject g in Made)
			foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
				if (b && b.GetType().Assembly == typeof(Stat).Assembly)
					found.Add(b);
		return found;
	}

	// Gives every public field of the scene's components that is still empty a blank placeholder: an
	// object named after the field (a GameObject inactive unless shown names it), a blank asset, or the
	// scene's instance of one of the project's components.
	static void Fill(params string[] shown)
	{
		foreach (MonoBehaviour owner in Scripts())
			foreach (FieldInfo f in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				bool show = Array.IndexOf(shown, f.Name) >= 0;
				Array slots = f.GetValue(owner) as Array;
				if (slots != null)
				{
					for (int i = 0; i < slots.Length; i++)
						if (slots.GetValue(i) == null)
							slots.SetValue(Blank(owner, f.FieldType.GetElementType(), f.Name + "[" + i + "]", show), i);
				}
				else if (f.GetValue(owner) == null)
					f.SetValue(owner, Blank(owner, f.FieldType, f.Name, show));
			}
	}

	static object Blank(MonoBehaviour owner, Type type, string name, bool shown)
	{
		if (type == typeof(GameObject))
			return Make(name, owner.gameObject, shown);
		if (type.Assembly == typeof(Stat).Assembly)
			return Find(type);
		if (typeof(Component).IsAssignableFrom(type))
			return Make(name, owner.gameObject).AddComponent(type);
		if (typeof(UnityEngine.Object).IsAssignableFrom(type))
		{
			UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		return null;
	}

	static void Set(object owner, string field, object value)
	{
		owner.GetType().GetField(field).SetValue(owner, value);
	}

	static void Logo()
	{
		GameObject logo = Make("logo");
		DonLogoScript script = logo.AddComponent<DonLogoScript>();
		GameObject lamp = Make("lamp", logo);
		lamp.AddComponent<Light>();
		lamp.AddComponent<DonLogoLampScript>();
		script.LogoAn = Make("LogoAn", logo).AddComponent<Animator>();
		script.LogoAn.Play("Logo");
		Fill();
	}

	static void Menu()
	{
		Make("menu").AddComponent<AudioSource>().gameObject.AddComponent<GameScript>();
		Make("SelronoLogo").AddComponent<AudioSource>().gameObject.AddComponent<SelronoLogoScript>();
		Fill("firstpanel", "LogoMain", "LogoX");
	}

	static void Shop()
	{
		GameObject shop = Make("shop");
		shop.AddComponent<Camera>();
		shop.AddComponent<AudioSource>();
		ShopScript script = shop.AddComponent<ShopScript>();
		Make("Linda").AddComponent<DressScript>();
		// The buy button holds its label.
		script.eqpanel = Make("eqpanel", shop, false);
		script.buyequiptext = Make("buyequiptext", Make("BuyBtn", script.eqpanel)).AddComponent<Text>();
		Fill();
	}

	static void Goals()
	{
		GameObject goals = Make("goals");
		goals.AddComponent<AudioSource>();
		GoalsScript script = goals.AddComponent<GoalsScript>();
		for (int tier = 0; tier < 5; tier++)
			script.GoalLvl[tier] = Make("GoalLvl[" + tier + "]", goals, false);
		for (int id = 0; id < 20; id++)
		{
			GameObject button = Make("Goal" + id, script.GoalLvl[id / 4]);
			button.AddComponent<Button>();
			GoalBtnScript goal = button.AddComponent<GoalBtnScript>();
			goal.MyID = id;
			goal.gs = script;
		}
		Fill();
	}

	static void Story()
	{
		Make("story").AddComponent<StoryScript>();
		Fill();
	}

	static void Level(bool infinite)
	{
		GameObject runner = Make("runner");
		runner.AddComponent<AudioSource>();
		MonoBehaviour cam = infinite ? runner.AddComponent<CameraScript1>() : (MonoBehaviour)runner.AddComponent<CameraScript>();
		GameObject linda = Make("Linda", runner);
		Animator heroine = linda.AddComponent<Animator>();
		heroine.Play("WLRun10");
		Set(cam, "ALinda", heroine);
		linda.AddComponent<DressScript>();
		// The pay button holds its label.
		GameObject continuePanel = Make("LvlEnd_AdContBtn", runner, false);
		Set(cam, "LvlEnd_AdContBtn", continuePanel);
		Set(cam, "AdBtnText", Make("AdBtnText", Make("PayBtn", continuePanel)).AddComponent<Text>());

		Make("envs").AddComponent<EnvSoundScript>();
		Make("PCSound").AddComponent<PCSoundScript>();
		LavaManScript lava = Make("LavaMan").AddComponent<LavaManScript>();
		for (int i = 0; i < 3; i++)
		{
			lava.mylava[i] = Make("mylava[" + i + "]", lava.gameObject);
			lava.mylava[i].transform.position = new Vector3(i * 300, -3, 190);
		}
		Make("FallingRock").AddComponent<FallingRockScript>();
		Make("Eying").AddComponent<Renderer>().gameObject.AddComponent<EyingScript>();
		Make("MatEn").AddComponent<Renderer>().gameObject.AddComponent<MatEnScript>();
		Make("ChObj").AddComponent<ChObjScript>().kidch = new[] { 0, 1, 2, 3 };
		Make("RandomChild").AddComponent<RandomChildSelectScript>();
		GameObject bgcanvas = Make("bgcanvas");
		bgcanvas.AddComponent<BGCanvasScript>().img1 = bgcanvas.AddComponent<Image>();
		Set(cam, "bgcanvas", bgcanvas);
		Make("ScreenFader").AddComponent<Image>().gameObject.AddComponent<ScreenFaderScript>();

		foreach ((string name, int id) in Obstacles)
		{
			GameObject obstacle = Collider(name, id);
			// A hole is passed over its two edges.
			if (id == 10)
				Collider("edge", id, obstacle).transform.localPosition = new Vector3(4, 0, 0);
			obstacle.SetActive(false);
			Set(cam, name, obstacle);
		}
		foreach ((string name, int id, int[] kills, int slide, int jump) in Enemies)
			foreach (string field in new[] { name, name + "b" })
			{
				GameObject enemy = Collider(field, id);
				enemy.AddComponent<AudioSource>();
				Animator animator = enemy.AddComponent<Animator>();
				MyAnimScript anim = enemy.AddComponent<MyAnimScript>();
				anim.anim = animator;
				enemy.GetComponent<MyCollScript>().anim = anim;
				anim.MyIdle = new[] { name + "Idle1", name + "Idle2", name + "Idle3" };
				anim.MyKill = new[] { name + "Kill1", name + "Kill2", name + "Kill3" };
				anim.MyKillV = kills;
				anim.MyDie = name + "Die";
				anim.MyKillSlide = slide < 0 ? "none" : name + "KillSlide";
				anim.MyKillSlideV = slide;
				anim.MyKillJump = jump < 0 ? "none" : name + "KillJump";
				anim.MyKillJumpV = jump;
				enemy.SetActive(false);
				Set(cam, field, animator);
			}
		Make("Chest").AddComponent<BoxCollider>().transform.position = new Vector3(30, 0, 0);
		if (infinite)
			Set(cam, "HighScoreMarker", Make("HighScoreMarker"));
		Fill("Lava", "lavasparks", "GoalPanel", "CamD", "PauseB", "feff");
	}

	static GameObject Collider(string name, int id, GameObject parent = null)
	{
		GameObject g = Make(name, parent);
		g.AddComponent<BoxCollider>();
		g.AddComponent<MyCollScript>().myID = id;
		return g;
	}
}
