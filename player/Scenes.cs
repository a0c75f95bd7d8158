/*
 * Register fills Engine.scenes with name and builder pairs in build order, so a scene's index is
 * its place in this list; each builder creates that scene's objects when called. In the default
 * build, Register also fills MadLevel.configuration so levels can be reached by name through the
 * loading scene. Assets first builds the shared prefabs and textures under path keys in
 * Engine.assets, which scene code loads by name, for example "ball" and "CamControl". The skin
 * field is rebuilt before Assets because several prefabs and menus share it.
 */
using System;
using MadLevelManager;
using UnityEngine;

/// <summary>
/// What the editor's scenes, prefabs, assets and build settings hold, built in code: the default build's
/// list (splash, fifty levels, the menus, the loading screen and the coin run) or the classic hole-by-hole one.
/// Art is blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index of "Main Menu" in the default list: Splash is 0, Level 1 to Level 50 are 1 to 50, so
	/// Main Menu is 51, then Level Select 52, Loading 53 and Coin Run 54.
	/// </summary>
	public const int MainMenu = 51;

	private static GUISkin skin;

	/// <summary>
	/// Blank texture carrying only a name and size.
	/// </summary>
	public static Texture2D Tex(string name, int width, int height)
	{
		return new Texture2D(width, height) { name = name };
	}

	private static GameObject Make(string name, Vector3 position, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null)
		{
			g.transform.parent = parent.transform;
		}
		g.transform.position = position;
		return g;
	}

	private static GameObject Box(string name, Vector3 center, Vector3 size, bool trigger)
	{
		GameObject g = Scenes.Make(name, center);
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// A null onClick makes a text-only entry, which Host lists as "ui text" and cannot click.
	/// Passing active false hides it until something enables the object.
	/// </summary>
	private static GameObject Ui(string name, string label, GameObject parent, Action onClick, bool active = true)
	{
		GameObject g = Scenes.Make(name, Vector3.zero, parent);
		UiButton ui = g.AddComponent<UiButton>();
		ui.label = label;
		ui.onClick = onClick;
		g.SetActive(active);
		return g;
	}

	private static void Asset(string name, UnityEngine.Object asset)
	{
		// The object is named after the last path segment, so "Balls/Red" is stored under
		// "Balls/Red" and named "Red".
		asset.name = name.Substring(name.LastIndexOf('/') + 1);
		Engine.assets[name] = asset;
	}

	private static GUISkin Skin(params string[] styles)
	{
		// One custom style per given name, and no others.
		GUISkin s = new GUISkin { customStyles = Array.ConvertAll(styles, n => new GUIStyle { name = n }) };
		s.name = "Skin";
		return s;
	}

	public static void Register(bool classic)
	{
		// All three lists are cleared so a repeated Start does not stack duplicate scenes, assets
		// or levels.
		Engine.scenes.Clear();
		Engine.assets.Clear();
		MadLevel.configuration.Clear();
		Scenes.skin = Scenes.Skin();
		Scenes.Assets();
		if (classic)
		{
			// Classic build: Hole Menu at 0, Hole 1 to Hole 9 at 1 to 9, with no MadLevel entries
			// and levels built without a LevelManager.
			Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Hole Menu", Scenes.HoleMenu));
			for (int i = 1; i <= 9; i++)
			{
				// The copy gives each lambda its own hole number; capturing i would give every
				// scene the loop's final value.
				int hole = i;
				Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Hole " + hole, () => Scenes.Level(hole, false)));
			}
			return;
		}
		Scenes.Add("Splash", Scenes.Splash);
		for (int i = 1; i <= 50; i++)
		{
			int level = i;
			Scenes.Add("Level " + level, () => Scenes.Level(level, true));
			// Levels are named "1" to "50", and each goes through the "Loading" scene.
			MadLevel.configuration.Add(new MadLevel.Entry { name = level.ToString(), scene = "Level " + level, type = MadLevel.Type.Level, loadingScene = "Loading" });
		}
		Scenes.Add("Main Menu", () => Scenes.Menu(typeof(MenuMain), false));
		Scenes.Add("Level Select", () => Scenes.Menu(typeof(MenuLevelSelection), true));
		Scenes.Add("Loading", Scenes.Loading);
		Scenes.Add("Coin Run", Scenes.CoinRun);
		// Inserted at the front, so the order is Main Menu, Level Select, then levels 1 to 50.
		// Searches for the next Level entry after level 50 therefore find none.
		MadLevel.configuration.Insert(0, new MadLevel.Entry { name = "Main Menu", scene = "Main Menu", type = MadLevel.Type.Other, loadingScene = "Loading" });
		MadLevel.configuration.Insert(1, new MadLevel.Entry { name = "Level Select", scene = "Level Select", type = MadLevel.Type.Other, loadingScene = "Loading" });
	}

	private static void Add(string name, Action build)
	{
		Engine.scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>(name, build));
	}

	private static void Assets()
	{
		// Every prefab here is made while Engine.buildingAssets is set, and the flag is cleared
		// once the last one is stored.
		Engine.buildingAssets = true;
		Scenes.Asset("TP", Scenes.skin);
		// Thirteen 256x92 textures, each stored under its own name.
		foreach (string name in new[] { "ButtonGPlay", "Logo", "Button", "1", "2", "3", "Credit", "LockedLevel", "Level", "LeftButton", "RightButton", "Sound", "NoSound" })
		{
			Scenes.Asset(name, Scenes.Tex(name, 256, 92));
		}
		Scenes.Asset("CoinPickUp", new AudioClip());

		// Music prefab: an audio source at volume 0.4 plus the loading overlay, mute button and
		// DontDestroy_OnLOad.
		GameObject music = new GameObject("Music");
		music.AddComponent<AudioSource>().volume = 0.4f;
		music.AddComponent<Utility>().loadingTexture = Scenes.Tex("LoadingOverlay", 1024, 768);
		music.AddComponent<MuteButton>();
		music.AddComponent<DontDestroy_OnLOad>();
		Scenes.Asset("Music", music);

		GameObject promo = new GameObject("CrossPromo");
		CrossPromoOldGUI old = promo.AddComponent<CrossPromoOldGUI>();
		old.background = Scenes.Tex("PromoBackground", 256, 307);
		old.gS = Scenes.skin;
		Scenes.Asset("CrossPromo", promo);

		// Ball prefab tagged "ball": a 0.1 radius sphere collider, a rigidbody with drag 1.5 and
		// an arrow child with two materials.
		GameObject ball = new GameObject("ball");
		ball.tag = "ball";
		ball.AddComponent<SphereCollider>().radius = 0.1f;
		ball.AddComponent<Rigidbody>().drag = 1.5f;
		ball.AddComponent<AudioSource>();
		ball.AddComponent<MeshRenderer>();
		ballControl control = ball.AddComponent<ballControl>();
		control.pBar = new Texture2D[19];
		// Power bar frames PowerBar0 to PowerBar18, 19 in all.
		for (int i = 0; i < 19; i++)
		{
			control.pBar[i] = Scenes.Tex("PowerBar" + i, 126, 66);
		}
		control.gSkin = Scenes.skin;
		control.ahhhhSound = new AudioClip { name = "ahhhh" };
		control.ballHitSound = new AudioClip { name = "ballHit" };
		GameObject pointer = Scenes.Make("arrow", Vector3.zero, ball);
		pointer.AddComponent<MeshRenderer>();
		arrow a = pointer.AddComponent<arrow>();
		a.matArrow = new Material { name = "Arrow" };
		a.matInvisible = new Material { name = "Invisible" };
		Scenes.Asset("ball", ball);

		// Camera rig: a pivot with a Shadow projector child and a camera child 1.5 up and 4 back,
		// tilted down 15 degrees and tagged MainCamera.
		GameObject pivot = new GameObject("CamControl");
		camPivot cp = pivot.AddComponent<camPivot>();
		cp.sensitivity = 1f;
		cp.bShadow = Scenes.Make("Shadow", Vector3.zero, pivot);
		cp.bShadow.AddComponent<Projector>();
		GameObject eye = Scenes.Make("Main Camera", new Vector3(0f, 1.5f, -4f), pivot);
		eye.tag = "MainCamera";
		eye.transform.localRotation = Quaternion.Euler(15f, 0f, 0f);
		eye.AddComponent<Camera>();
		Scenes.Asset("CamControl", pivot);

		// The three ball skins under Balls/, with the same names as the store's selections in
		// Menu.
		foreach (string skinName in new[] { "White", "Red", "Gold" })
		{
			GameObject b = new GameObject(skinName);
			b.AddComponent<MeshRenderer>();
			Scenes.Asset("Balls/" + skinName, b);
		}
		Engine.buildingAssets = false;
	}

	private static void Splash()
	{
		GameObject g = Scenes.Make("Loading_Manager", Vector3.zero);
		Loading_Manager manager = g.AddComponent<Loading_Manager>();
		g.AddComponent<Ad>();
		g.AddComponent<DontDestroy_OnLOad>();
		manager.adType = Loading_Manager.AdType.InterstitialAndVideoAds;
		manager.NumOfInterstitialPerVideoAd = 1;
		// Black_Screen starts hidden. Button_Screen is hidden after its TapToPlay child is added.
		manager.Loading_Screen = Scenes.Ui("Loading_Screen", "Loading...", g, null);
		manager.Black_Screen = Scenes.Ui("Black_Screen", "[black cover]", g, null, false);
		manager.Button_Screen = Scenes.Make("Button_Screen", Vector3.zero, g);
		// Instances are looked up at click time, and the level only starts when a LevelManager
		// exists.
		Scenes.Ui("TapToPlay", "Tap to play", manager.Button_Screen, delegate
		{
			Loading_Manager.Instance.Show_Ad_Now();
			if (LevelManager.Instance != null)
			{
				LevelManager.Instance.StartLevel();
			}
		});
		manager.Button_Screen.SetActive(false);
		Scenes.Make("SplashInit", Vector3.zero).AddComponent<SplashInit>().mainMenuIndex = Scenes.MainMenu;
		Scenes.Ui("Splash", "Splash", null, null);
	}

	private static void Menu(Type menu, bool oldPromo)
	{
		GameObject cam = Scenes.Make("Main Camera", new Vector3(0f, 3f, -20f));
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		// Target 0 is MenuView at the origin and target 1 is StoreView at z 10, where the Selector
		// stands.
		cam.AddComponent<SmoothFollow>().targets = new[] { Scenes.Make("MenuView", new Vector3(0f, 0f, 0f)).transform, Scenes.Make("StoreView", new Vector3(0f, 0f, 10f)).transform };
		GameObject selectorObject = Scenes.Make("Selector", new Vector3(0f, 0f, 10f));
		Selector selector = selectorObject.AddComponent<Selector>();
		string[] names = { "White", "Red", "Gold" };
		// Costs match the names by index: White is free, Red costs 100 and Gold 250.
		int[] costs = { 0, 100, 250 };
		selector.objects = new Selector.SelectionObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject b = Scenes.Make(names[i], Vector3.zero, selectorObject);
			b.AddComponent<MeshRenderer>();
			selector.objects[i] = new Selector.SelectionObject { gameObject = b, name = names[i] + " Ball", creditCost = costs[i] };
		}
		CPNew promo = Scenes.Make("CPNew", Vector3.zero).AddComponent<CPNew>();
		promo.background = Scenes.Tex("PromoBackground", 256, 307);
		promo.gS = Scenes.skin;
		// Only the Level Select scene passes true and gets the old-style promo as well.
		if (oldPromo)
		{
			CrossPromoOldGUI old = Scenes.Make("CrossPromoOld", Vector3.zero).AddComponent<CrossPromoOldGUI>();
			old.background = promo.background;
			old.gS = Scenes.skin;
		}
		Scenes.Make("Menu", Vector3.zero).AddComponent(menu);
	}

	private static void Loading()
	{
		Scenes.Make("MGLoadingManager", Vector3.zero).AddComponent<MGLoadingManager>();
		Scenes.Ui("LoadingText", "Loading...", null, null);
	}

	private static void LevelManagerObject()
	{
		GameObject g = Scenes.Make("LevelManager", Vector3.zero);
		LevelManager manager = g.AddComponent<LevelManager>();
		manager.StartLevelOverlay = Scenes.Make("StartLevelOverlay", Vector3.zero, g);
		manager.LoadAdOverlay = Scenes.Make("LoadAdOverlay", Vector3.zero, g);
		manager.loadingLabel = Scenes.Make("LoadingLabel", Vector3.zero, manager.LoadAdOverlay);
		manager.loadingImage = Scenes.Make("LoadingImage", Vector3.zero, manager.LoadAdOverlay);
		// LoadAdOverlay and its label and image children start hidden; StartLevelOverlay stays
		// active.
		manager.LoadAdOverlay.SetActive(false);
	}

	private static void Pad(string name, float x, float width, Type control)
	{
		GameObject pad = Scenes.Make(name, new Vector3(x, 0.05f, 0f));
		GUITexture texture = pad.AddComponent<GUITexture>();
		texture.texture = Scenes.Tex(name + "Pad", 256, 256);
		// The touch area runs from the pad's own corner, width by 150 pixels. Shoot is 150 wide at
		// x 0.8 and Camera is 300 wide at x 0.05.
		texture.pixelInset = new Rect(0f, 0f, width, 150f);
		pad.AddComponent<JoystickCS>().touchPad = true;
		pad.AddComponent(control);
	}

	public static void Level(int number, bool managed)
	{
		if (managed)
		{
			Scenes.LevelManagerObject();
		}
		GameObject tee = Scenes.Make("Tee", new Vector3(0f, 0.2f, 0f));
		tee.AddComponent<gizmoscript>().gizmoname = "tee.png";
		GameObject cup = Scenes.Box("Cup", new Vector3(0f, 0.15f, 8f), new Vector3(0.5f, 0.3f, 0.5f), true);
		GolfGameManager manager = cup.AddComponent<GolfGameManager>();
		// Integer division adds one shot per ten levels: levels 1 to 10 get 3, level 11 gets 4 and
		// level 50 gets 7. Classic holes 1 to 9 all get 3.
		manager.shots = 3 + (number - 1) / 10;
		manager.tee = tee.transform;
		// MenuHandler and BallSkinChanger must sit on the cup, since GolfGameManager fetches them
		// from its own object.
		cup.AddComponent<MenuHandler>();
		cup.AddComponent<BallSkinChanger>();
		Scenes.Box("Floor", new Vector3(5f, -0.5f, 7.5f), new Vector3(20f, 1f, 25f), false);
		Scenes.Box("Terrain", new Vector3(-10f, -0.5f, 7.5f), new Vector3(10f, 1f, 25f), false);
		// The fall limit lies 5 below the origin.
		Scenes.Make("FallLimit", new Vector3(0f, -5f, 0f)).AddComponent<falllimit>().drawGizmos = true;
		GameObject boost = Scenes.Box("Booster", new Vector3(2f, 0.25f, 0f), new Vector3(1f, 0.5f, 1f), true);
		boost.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		boost.AddComponent<booster>().boosterPower = 30f;
		Scenes.Box("Jumper", new Vector3(-2f, 0.25f, 0f), new Vector3(1f, 0.5f, 1f), true).AddComponent<jumper>().jumpPower = 6f;
		Scenes.Box("Portal", new Vector3(0f, 0.25f, -2.5f), new Vector3(1f, 0.5f, 1f), true).AddComponent<portal>().portalSpeed = 3f;
		Scenes.Make("PortalExit", new Vector3(0f, 0.1f, 4f)).tag = "portalexit";
		Scenes.Pad("Shoot", 0.8f, 150f, typeof(Shoot));
		Scenes.Pad("Camera", 0.05f, 300f, typeof(CamControl));
		GameObject canvas = Scenes.Make("CanvasVideoAd", Vector3.zero);
		VideoAdControl video = canvas.AddComponent<VideoAdControl>();
		video.UIControl = Scenes.Make("UIControl", Vector3.zero, canvas);
		Scenes.Ui("WatchVideo", "Watch video", video.UIControl, video.VideoAdPlay);
		Scenes.Ui("NoThanks", "No thanks", video.UIControl, video.VideoAdDeclinePlay);
		// The video choice buttons are wired to VideoAdControl and hidden until its UIControl is
		// shown.
		video.UIControl.SetActive(false);
		GameObject water = Scenes.Make("Water", new Vector3(0f, -2f, 0f));
		water.AddComponent<MeshRenderer>().material = new Material { name = "Water" };
		water.AddComponent<FFWaterFlow>();
		GameObject clouds = Scenes.Make("Clouds", new Vector3(0f, 30f, 0f));
		clouds.AddComponent<MeshRenderer>().material = new Material { name = "Clouds" };
		clouds.AddComponent<FFCloudFlow>();
		GameObject flag = Scenes.Make("Flag", new Vector3(0f, 0f, 8f));
		flag.AddComponent<Animation>().clips = new[] { "idle" };
		flag.AddComponent<selectanimation>();
		GameObject cam = Scenes.Make("Level Camera", new Vector3(0f, 3f, -6f));
		cam.AddComponent<Camera>();
		SmoothFollow follow = cam.AddComponent<SmoothFollow>();
		follow.distance = 6f;
		follow.height = 3f;
		cam.AddComponent<followBall>();
		GameObject navigation = Scenes.Make("Navigation", Vector3.zero);
		NavigationManager nav = navigation.AddComponent<NavigationManager>();
		Scenes.Ui("MenuButton", "Menu", navigation, nav.NavigationToMain);
		Scenes.Ui("LevelsButton", "Levels", navigation, nav.NavigateToLevelSelect);
		// The controls help appears only on level 1 of the default build.
		if (managed && number == 1)
		{
			MenuControls controls = Scenes.Make("Controls", Vector3.zero).AddComponent<MenuControls>();
			controls.left = Scenes.Tex("ControlsLeft", 400, 400);
			controls.right = Scenes.Tex("ControlsRight", 400, 400);
		}
	}

	private static void CoinRun()
	{
		Scenes.LevelManagerObject();
		GameObject g = Scenes.Make("GameManager", Vector3.zero);
		// The coin run gets a 60 second clock and three coins tagged "Coin" at z 10, 20 and 30
		// ahead of the car.
		g.AddComponent<DGameManager>().time = 60f;
		GameObject car = Scenes.Make("Car", Vector3.zero);
		car.tag = "car";
		car.AddComponent<CarController>();
		for (int i = 1; i <= 3; i++)
		{
			Scenes.Make("Coin " + i, new Vector3(0f, 0f, 10f * i)).tag = "Coin";
		}
		GameObject controls = Scenes.Make("MobileControls", Vector3.zero);
		LeftRight leftRight = controls.AddComponent<LeftRight>();
		// Steering strip at x 0.05 and throttle strip at x 0.85, each 0.1 wide.
		leftRight.x = 0.05f;
		leftRight.width = 0.1f;
		UpDown upDown = controls.AddComponent<UpDown>();
		upDown.x = 0.85f;
		upDown.width = 0.1f;
	}

	private static void HoleMenu()
	{
		// The game and music prefabs are not stored in Engine.assets; they go straight to
		// startgame.
		Engine.buildingAssets = true;
		GameObject gamePrefab = new GameObject("game");
		gamePrefab.tag = "game";
		game g = gamePrefab.AddComponent<game>();
		g.noOfHoles = 9;
		g.holes = new[] { 0, 2, 3, 3, 4, 2, 3, 4, 3, 5 };
		// Hit and total arrays have ten slots, matching holes, for nine holes.
		g.holesHits = new int[10];
		g.holesTotal = new int[10];
		g.normalSW = 1024f;
		g.normalSH = 768f;
		g.minigolfSkin = Scenes.Skin("startgame", "mainmenu", "nexthole", "finish", "score", "par", "hits", "total", "gametotal");
		g.mainMenuBack = Scenes.Tex("MainMenuBack", 1024, 768);
		g.scores9 = Scenes.Tex("Scores9", 800, 260);
		g.parHits = Scenes.Tex("ParHits", 160, 80);
		g.holeTotal = Scenes.Tex("HoleTotal", 160, 80);
		g.totalScoreTex = Scenes.Tex("TotalScore", 400, 300);
		GameObject musicPrefab = new GameObject("music");
		musicPrefab.tag = "music";
		musicPrefab.AddComponent<musicscript>();
		musicPrefab.AddComponent<AudioSource>();
		Engine.buildingAssets = false;
		// startgame is made after the flag is cleared, so it is an ordinary scene object.
		startgame start = Scenes.Make("startgame", Vector3.zero).AddComponent<startgame>();
		start.game = gamePrefab;
		start.music = musicPrefab;
	}
}
