using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The engine's part that scene and prefab files play in Unity: the game's scenes in build order and
/// the prefabs that the scripts load by name, built from objects and the scripts' fields.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Keeps a second Register from appending the scenes again; AddScene adds to a list, so
	/// repeated calls would leave duplicate entries.
	/// </summary>
	static bool registered;

	public static void Register()
	{
		// This runs before the guard, so every call puts the current thread and threads without
		// their own culture on the invariant culture, and number formatting and parsing do not
		// follow the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		if (registered) return;
		registered = true;
		// Registration order is the build index: Scene01 is 0, PlayGame 1 and Scene02 2, the
		// numbers that LoadLevel(int) and Application.loadedLevel use.
		Engine.AddScene("Scene01", Scene01);
		Engine.AddScene("PlayGame", PlayGame);
		Engine.AddScene("Scene02", Scene02);

		// The name is the exact key that scripts ask for; the builder runs only on the first
		// request, and Engine keeps the result.
		Engine.AddPrefab("MainScrean", () => Screen<MainScreenMenu>("MainScrean").gameObject);
		Engine.AddPrefab("MainMenu", MainMenu);
		Engine.AddPrefab("SettingMenu", SettingMenu);
		Engine.AddPrefab("ExitMenu", () => Screen<ExitMenu>("ExitMenu").gameObject);
		Engine.AddPrefab("MissionMenu", MissionMenu);
		for (int m = 1; m <= 3; m++)
		{
			// Copied on each pass so that each lambda keeps its own number; capturing m would give
			// all three builders 4, its value after the loop.
			int mission = m;
			Engine.AddPrefab("LevelMenu" + m, () => LevelMenu(mission));
		}
		Engine.AddPrefab("StoreMenu", StoreMenu);
		Engine.AddPrefab("Ak47Menu", () => Screen<Ak47Menu>("Ak47Menu").gameObject);
		Engine.AddPrefab("Guns", () => Screen<Ak47Menu>("Guns").gameObject);
		Engine.AddPrefab("BazukaMenu", () => Screen<BazukaMenu>("BazukaMenu").gameObject);
		Engine.AddPrefab("Objective", () => Screen<Objective>("Objective").gameObject);
		Engine.AddPrefab("Pause", () => Screen<PauseMenu>("Pause").gameObject);
		Engine.AddPrefab("MissionCompleted", () => Screen<MissionComplete>("MissionCompleted").gameObject);
		Engine.AddPrefab("MissionFailed", () => Screen<MissionFailed>("MissionFailed").gameObject);
		Engine.AddPrefab("AwardPopUp", () => Screen<AwardPopUp>("AwardPopUp").gameObject);
		Engine.AddPrefab("RateUsPopUp", () => Screen<RateUsPopUp>("RateUsPopUp").gameObject);
	}

	// ---- scenes ----

	static void Scene01()
	{
		// Engine wakes root objects in creation order once this builder returns, so the
		// SoundManager and GPA scripts get Awake before MenuController does.
		new GameObject("Canvas");
		Common();
		new GameObject("MenuController").AddComponent<MenuController>();
	}

	static void Scene02()
	{
		GameObject canvas = new GameObject("Canvas");
		canvas.AddComponent<MainMenuScene02>();
		canvas.AddComponent<Scene02levelCompleted>();
	}

	/// <summary>The sound manager, tagged, with its two sources and its clips; GPA with the two ad services.</summary>
	static void Common()
	{
		GameObject sound = new GameObject("SoundManager") { tag = "SoundManager" };
		Fill(sound.AddComponent<soundManager>());
		GameObject gpa = new GameObject("GPA");
		gpa.AddComponent<GoogleMobileAdsImplement>();
		gpa.AddComponent<UnityAdsImplement>();
	}

	static void PlayGame()
	{
		Common();
		// HUD widgets that the guns share; the HUD canvas that holds them is made after the guns.
		Slider zoom = Widget<Slider>("ZoomSlider");
		// The bounds come before the value because Unity's Slider clamps value into [minValue,
		// maxValue]; the slider starts at its maximum, 60.
		zoom.maxValue = 60; zoom.minValue = 15; zoom.value = 60;
		Image crosshair = Widget<Image>("Crosshair"), scope = Widget<Image>("Scope"), zoomImage = Widget<Image>("ZoomSliderImage");
		Button reload = Widget<Button>("ReloadButton");
		scope.gameObject.SetActive(false);

		GameObject player = Obj("Player", null, 0, 1.6f, 0);
		GunController gc = player.AddComponent<GunController>();
		Camera fps = Obj("FPSCamera", player.transform).AddComponent<Camera>();
		fps.tag = "MainCamera";
		Camera gunCam = Obj("GunCamera", player.transform).AddComponent<Camera>();
		gc.FPScamera = fps;
		gc.Gunview = gunCam;
		// Slot 0 is null so that spots[i] lines up with the 1-based PlayerPosition fields; each
		// pair is x then z, with y fixed at 1.6, so Position4 sits at (3, 1.6, -2).
		float[][] spots = { null, new[] { 0f, 0 }, new[] { 3f, 0 }, new[] { 0f, -2 }, new[] { 3f, -2 }, new[] { -3f, -2 }, new[] { 0f, -4 }, new[] { 3f, -4 }, new[] { -3f, -4 } };
		for (int i = 1; i <= 8; i++)
			typeof(GunController).GetField("PlayerPosition" + i).SetValue(gc, Obj("Position" + i, null, spots[i][0], 1.6f, spots[i][1]));
		gc.missions = new GameObject[4];
		for (int i = 1; i <= 3; i++) gc.missions[i] = Obj("Mission" + i);
		gc.Guns = new GameObject[6];
		string[] gunNames = { "NoGun", "Pistol", "Sniper", "MiniGun", "AK47", "Bazuka" };
		// Slot 0, NoGun, stays an empty object because the wiring loop below starts at 1; every
		// gun sits at (0.3, -0.3, 0.5) under the gun camera.
		for (int i = 0; i <= 5; i++) gc.Guns[i] = Obj(gunNames[i], gunCam.transform, 0.3f, -0.3f, 0.5f);
		// These are built outside the scene, so they get no Awake or Update; all five launchers
		// share them, and what they fire are copies made by Instantiate.
		GameObject bulletPrefab = Engine.BuildPrefab(() => { GameObject b = new GameObject("Bullet"); b.AddComponent<bullet>(); return b; });
		GameObject smoke = Engine.BuildPrefab(() => new GameObject("SmokeParticle"));
		GameObject mark = Engine.BuildPrefab(() => new GameObject("BulletMark"));
		for (int i = 1; i <= 5; i++)
		{
			GameObject g = gc.Guns[i];
			g.AddComponent<Animator>();
			MyGuns mg = g.AddComponent<MyGuns>();
			mg.index = i; mg.Guns = gc.Guns; mg.ReloadButton = reload; mg.ZoomSliderImage = zoomImage; mg.ZoomGameplaySlider = zoom;
			mg.bgZoom = scope; mg.crosshairImg = crosshair; mg.FpsCamera = fps; mg.GunCamera = gunCam; mg.MoveSpeed = 2;
			BulletLauncher bl = g.AddComponent<BulletLauncher>();
			bl.Bullet = bulletPrefab; bl.SmokeParticle = smoke; bl.BulletMark = mark;
			bl.crossImg = crosshair; bl.zoomImg = scope; bl.FpsCamera = fps; bl.GunCamera = gunCam;
			// Fill comes after the assignments so that it fills only what is still null; run
			// first, it would make placeholder children that the assignments then leave unused.
			Fill(bl);
		}
		gc.Guns[2].AddComponent<AnimatorFunctionality>();

		GameObject hud = new GameObject("GamePlayUICanvas");
		UIController ui = hud.AddComponent<UIController>();
		// Ten empty slots, which Fill turns into placeholder images named BulletImgs0 to
		// BulletImgs9 under the HUD.
		ui.BulletImgs = new Image[10];
		Fill(ui);
		// Helth gets a value only from Fill's placeholder, so this line must follow Fill or it
		// meets null.
		ui.Helth.maxValue = 100; ui.Helth.value = 100;
		foreach (Component w in new Component[] { zoom, crosshair, scope, zoomImage, reload }) w.transform.parent = hud.transform;

		// A 400 by 400 slab, one unit thick, centred at y -0.5, so its top is at y 0 and it spans
		// z from -150 to 250.
		Collider ground = Obj("Ground", null, 0, -0.5f, 50).AddComponent<Collider>();
		ground.size = new Vector3(400, 1, 400);
		ground.tag = "Ground";

		GameObject heli = Obj("Helicopter", null, -20, 12, 50);
		HeliCopter hc = heli.AddComponent<HeliCopter>();
		hc.helicopter = heli;
		hc.Helicopterwaypoint = Obj("HeliWaypoint", null, -10, 10, 40);
		Fill(hc);
		Box(heli, "Helicops", new Vector3(6, 3, 8));

		GameObject tank = Obj("Tank", null, 20, 0.5f, 45);
		Tank tk = tank.AddComponent<Tank>();
		tk.tank = tank;
		tk.TankWaypoint = Obj("TankWaypoint", null, 15, 0.5f, 40);
		// Engine's clone remaps only references inside the copied hierarchy, so every rocket copy
		// keeps destPoint on this one scene player.
		tk.rocket = Engine.BuildPrefab(() => { GameObject r = new GameObject("Rocket"); r.AddComponent<MoveRocket>().destPoint = player; return r; });
		Fill(tk);
		Box(tank, "Tanks", new Vector3(4, 2, 6));

		EnemyController ec = new GameObject("EnemyController").AddComponent<EnemyController>();
		ec.Enemy1 = Engine.BuildPrefab(() => Soldier("Enemy1", false));
		ec.Enemy2 = Engine.BuildPrefab(() => Soldier("Enemy2", true));
		ec.Enemypos = new GameObject[10];
		// Point 0 stands apart; below, i / 2 sets the distance and the parity sets the side: i = 1
		// gives x 0, i = 2 gives 2, i = 3 gives -2, up to i = 9 at -8, all at z 20.
		ec.Enemypos[0] = Obj("Enemypos0", null, 15, 0, 25);
		// Point 1 stands in the crosshair of firing position 1; the others spread to both sides.
		for (int i = 1; i < 10; i++) ec.Enemypos[i] = Obj("Enemypos" + i, null, (i % 2 == 0 ? 2 : -2) * (i / 2), 0, 20);
		ec.halicoptor = heli; ec.tanker = tank; ec.flameEffects = Obj("Flames", null, 5, 0, 30);
		Fill(ec);

		// Scenery.
		GameObject boat = Obj("Boat", null, 30, 0, 80);
		boat.AddComponent<Boat>();
		SmoothFollow chase = Obj("ChaseCamera", null, 30, 5, 70).AddComponent<SmoothFollow>();
		// Set reaches these fields by reflection, non-public ones included; a name the class lacks
		// makes GetField return null and the call throw.
		Set(chase, "target", boat.transform); Set(chase, "rotationDamping", 3f); Set(chase, "heightDamping", 2f);
		WayPoint walker = Obj("Walker", null, -5, 0, 30).AddComponent<WayPoint>();
		walker.WayPoints = new[] { Obj("WalkPoint0", null, -5, 0, 36), Obj("WalkPoint1", null, 5, 0, 36) };
		walker.speed = 2; walker.MinDist = 0.5f;
		GameObject mirror = Obj("Mirror", null, 0, 0, 90);
		mirror.AddComponent<Camera>();
		mirror.AddComponent<MirrorReflection>();
		mirror.AddComponent<ReflectionCameraControl>();
		Obj("FreeCamera", null, 0, 20, -20).AddComponent<TempCameraMove>();
		Obj("Mover").AddComponent<MoveObject>();
		GameObject loaders = Obj("Loaders");
		loaders.AddComponent<levelLoader>();
		loaders.AddComponent<PositionLoader>();
		// The bullet cam and the bazooka rocket wait for a hit point; the bullet cam stays off until
		// it is launched, so that its Start reads the points it was given.
		GameObject cam = Obj("BulletCam", null, 0, 1.6f, 0);
		Follow follow = cam.AddComponent<Follow>();
		follow.MyBullet = cam;
		follow.enabled = false;
		Fill(follow);
		Obj("BazukaRocket", null, 0, 1.6f, 0).AddComponent<MoveBazukaRocket>();
	}

	/// <summary>A soldier: head and body colliders pointing at it; a paratrooper also falls with a parachute.</summary>
	static GameObject Soldier(string name, bool para)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<Animator>().clips.AddRange(new[] { Clip("Fire", 0.5f), Clip("Die1", 1.25f) });
		enemy e = g.AddComponent<enemy>();
		// _parashoot is skipped so that a ground soldier keeps it null; otherwise Fill would give
		// every soldier a placeholder parachute child.
		Fill(e, "_parashoot");
		// Head and body are tagged children whose EnemyBodyParts point back to the enemy script;
		// the head cube centres at y 1.6, and the body spans y 0.3 to 1.5.
		Box(Obj("Head", g.transform, 0, 1.6f, 0), "head", new Vector3(0.5f, 0.5f, 0.5f)).gameObject.AddComponent<EnemyBodyParts>()._parentGameObject = e;
		Box(Obj("Body", g.transform, 0, 0.9f, 0), "body", new Vector3(0.7f, 1.2f, 0.5f)).gameObject.AddComponent<EnemyBodyParts>()._parentGameObject = e;
		if (para)
		{
			// Engine checks overlaps only from objects that have a Rigidbody, so this Rigidbody
			// and capsule are what let the paratrooper's contacts raise OnCollisionEnter.
			g.AddComponent<Rigidbody>();
			g.AddComponent<CapsuleCollider>().size = new Vector3(0.8f, 1.8f, 0.8f);
			e._parashoot = Obj("Parachute", g.transform, 0, 2.5f, 0);
			e._parashoot.AddComponent<Animator>().clips.Add(Clip("Landed", 1.5f));
		}
		return g;
	}

	// ---- prefabs ----

	static GameObject MainMenu()
	{
		MainMenuUI m = Screen<MainMenuUI>("MainMenu");
		m.downpos.transform.localPosition = new Vector3(0, -100, 0);
		m.uppos.transform.localPosition = new Vector3(0, 100, 0);
		Obj("AdButton", m.transform).AddComponent<BtnClick>();
		return m.gameObject;
	}

	static GameObject SettingMenu()
	{
		SettingMenu s = Screen<SettingMenu>("SettingMenu");
		Fill(Obj("MusicTest", s.transform).AddComponent<SoundCheck>());
		Fill(Obj("ClickTest", s.transform).AddComponent<clickCheck>());
		return s.gameObject;
	}

	static GameObject MissionMenu()
	{
		GameObject g = new GameObject("MissionMenu");
		MissionMenu m = g.AddComponent<MissionMenu>();
		m.Bg = Obj("Bg", g.transform).GetComponent<RectTransform>();
		m.btns = new Button[3];
		for (int i = 0; i < 3; i++) m.btns[i] = Ui<Button>("Mission" + (i + 1), m.Bg, 300 * i);
		Fill(m);
		Fill(Obj("Rings", g.transform).AddComponent<RotateButton>());
		return g;
	}

	static GameObject StoreMenu()
	{
		ArmorPrefab a = new GameObject("StoreMenu").AddComponent<ArmorPrefab>();
		a.BGs = new Image[4];
		Fill(a);
		return a.gameObject;
	}

	static GameObject LevelMenu(int mission)
	{
		GameObject g = new GameObject("LevelMenu" + mission);
		LevelSelection s = g.AddComponent<LevelSelection>();
		s.levelBtn1 = new Button[6];
		for (int i = 1; i <= 5; i++)
		{
			// Level numbers run on across missions: mission 2 gives levels 6 to 10 on buttons at x
			// 150 to 750; slot 0 of the array is never assigned here.
			int level = 5 * (mission - 1) + i;
			s.levelBtn1[i] = Ui<Button>("Level" + level, g.transform, 150 * i);
			Fill(s.levelBtn1[i].gameObject.AddComponent<ButtonIndex>());
			s.levelBtn1[i].GetComponent<ButtonIndex>().indexNo = level;
		}
		Fill(s);
		return g;
	}

	// ---- helpers ----

	static T Screen<T>(string name) where T : Component
	{
		T c = new GameObject(name).AddComponent<T>();
		Fill(c);
		return c;
	}

	static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static T Widget<T>(string name) where T : Component { return Ui<T>(name, null, 0); }

	static T Ui<T>(string name, Transform parent, float x) where T : Component
	{
		GameObject g = Obj(name, parent, x);
		if (typeof(T) == typeof(Button)) g.AddComponent<Image>();
		return g.AddComponent<T>();
	}

	/// <summary>A blank clip of an animator state, with its length.</summary>
	static AnimationClip Clip(string state, float length) { return new AnimationClip { name = state, length = length }; }

	static Collider Box(GameObject g, string tag, Vector3 size)
	{
		g.tag = tag;
		Collider c = g.AddComponent<Collider>();
		c.size = size;
		return c;
	}

	static void Set(object o, string field, object value)
	{
		o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(o, value);
	}

	/// <summary>
	/// Stands in for a prefab's wiring: each unset public or [SerializeField] field of an engine type
	/// (an object, a component, a sprite, a clip, or the empty slots of such an array) gets a blank
	/// placeholder, a child named after the field; a button's child also gets an image.
	/// </summary>
	public static void Fill(Component c, params string[] skip)
	{
		// Climbs from the script's class through its base classes and stops at the first engine
		// type, so MonoBehaviour's own fields are never filled; DeclaredOnly lists each field
		// once, under the class that declares it.
		for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (skip.Contains(f.Name) || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
				// An array is filled only if the caller sized it: a null array fails the is-test,
				// and the else branch leaves it null because an array type is not Blank.
				if (f.FieldType.IsArray && Blank(f.FieldType.GetElementType()) && f.GetValue(c) is Array a)
				{
					for (int i = 0; i < a.Length; i++)
						if ((Object)a.GetValue(i) == null) a.SetValue(Placeholder(f.FieldType.GetElementType(), f.Name + i, c.transform), i);
				}
				else if (Blank(f.FieldType) && (Object)f.GetValue(c) == null) f.SetValue(c, Placeholder(f.FieldType, f.Name, c.transform));
			}
	}

	/// <summary>
	/// Script types are excluded, so a field that holds another script stays null unless the
	/// builder sets it.
	/// </summary>
	static bool Blank(Type t)
	{
		return t == typeof(GameObject) || t == typeof(Sprite) || t == typeof(AudioClip)
			|| typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Object).Assembly;
	}

	static object Placeholder(Type t, string name, Transform parent)
	{
		if (t == typeof(Sprite)) return new Sprite { name = name };
		if (t == typeof(AudioClip)) return new AudioClip { name = name };
		GameObject g = Obj(name, parent);
		if (t == typeof(GameObject)) return g;
		if (typeof(Transform).IsAssignableFrom(t)) return g.transform;
		if (t == typeof(Button)) g.AddComponent<Image>();
		return g.AddComponent(t);
	}
}
