// The engine host's part: builds the game's scenes in code as the scenes would hold them, feeds a
// player's input typed on standard input, one command a line, and prints what happens.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start must run before Run: it builds the scene that Command searches by name, and every later
/// scene is built by the lambdas it registers.
/// </summary>
public static class Example
{
	/// <summary>Set for a phone build: the player is pushed by tilt instead of the arrow keys.</summary>
	public static bool mobile;

	static void Main(string[] args)
	{
		// Read each time a level scene is built, where it goes into the PlayerController, so it
		// must be set before any level loads.
		mobile = args.Contains("mobile");
		Start();
		Run(Console.In);
	}

	/// <summary>Registers the scenes in build order and loads scene 0.</summary>
	public static void Start()
	{
		// With the list emptied, the calls below number the scenes from 0: mainmenu 0, levelselect
		// 1, death 2, win 3, tutorialprompt 4, and real_level_1 to real_level_5 at 5 to 9.
		SceneManager.Reset();
		SceneManager.AddScene("mainmenu", MainMenu);
		SceneManager.AddScene("levelselect", LevelSelect);
		SceneManager.AddScene("death", () => Add<returner>(Make("Returner", 0, 0)));
		SceneManager.AddScene("win", Win);
		SceneManager.AddScene("tutorialprompt", TutorialPrompt);
		for (int i = 1; i <= 5; i++)
		{
			// A fresh copy per pass: the for variable is shared by every pass, so lambdas
			// capturing i would all build level 6.
			int level = i;
			SceneManager.AddScene("real_level_" + level, () => Level(level));
		}
		// LoadLevel only marks scene 0; Frame performs the load at its end, so the menu exists
		// before the first command, while its Start methods wait for the next frame.
		Application.LoadLevel(0);
		SceneManager.Frame();
	}

	public static void Run(TextReader input)
	{
		string line;
		while (!SceneManager.quit && (line = input.ReadLine()) != null)
		{
			// Empty entries are dropped, so blank lines are skipped and repeated spaces count as
			// one.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0)
			{
				Command(words[0], words.Skip(1).ToArray());
			}
		}
	}

	static void Command(string command, string[] args)
	{
		// Each command takes the form it needs: "show Main Camera" joins to the name Main Camera,
		// while "axis -1 0" parses to -1 and 0; a word that is not a number becomes 0.
		string name = string.Join(" ", args);
		float[] numbers = args.Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0).ToArray();
		GameObject target = GameObject.Find(name);
		switch (command)
		{
		case "frames":
			// Stops early if a frame quits; with deltaTime 0.02, "frames 40" moves Time.time on by
			// 0.8 seconds.
			for (int i = 0; i < numbers[0] && !SceneManager.quit; i++)
			{
				SceneManager.Frame();
			}
			break;
		case "axis":
			Input.horizontal = numbers[0];
			Input.vertical = numbers[1];
			break;
		case "tilt":
			Input.acceleration = new Vector3(numbers[0], numbers[1], 0);
			break;
		case "key":
			// GetKey compares against this single name, so one key is held at a time; "key none"
			// releases it.
			Input.heldKey = name == "none" ? "" : name;
			break;
		case "drag":
			Input.touchCount = 1;
			// A zero delta reads as a resting finger, anything else as Moved: "drag 10 0" is a
			// move of 10 along x. The touch repeats every frame until another drag or a release.
			Input.touch = new Touch { phase = numbers[0] == 0 && numbers[1] == 0 ? TouchPhase.Stationary : TouchPhase.Moved, deltaPosition = new Vector2(numbers[0], numbers[1]) };
			break;
		case "release":
			Input.touchCount = 0;
			break;
		case "prefs":
			Console.WriteLine("Stars " + PlayerPrefs.GetString("Stars") + " Deaths " + PlayerPrefs.GetInt("Deaths"));
			break;
		default:
			// A name matching nothing prints a notice; an unknown command on an existing object
			// does nothing.
			if (!target)
			{
				Console.WriteLine("no " + command + " " + name + " here");
			}
			else if (command == "click")
			{
				SceneManager.Click(name);
			}
			else if (command == "button")
			{
				target.GetComponent<Button>().onClick.Invoke();
			}
			else if (command == "toggle" && target.GetComponent<Toggle>().interactable)
			{
				// The isOn setter runs the listeners on each change; a toggle that is not
				// interactable falls through every branch and stays as it is.
				target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
			}
			else if (command == "show")
			{
				Show(target);
			}
			break;
		}
	}

	/// <summary>
	/// Adds a part for each sprite renderer, image, text or toggle the object carries; alphas print
	/// with at most two decimals, so 0.8 shows as 0.8 and 1 as 1.
	/// </summary>
	static void Show(GameObject target)
	{
		string shown = target.name + " position " + target.transform.position + " scale " + target.transform.localScale;
		SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
		if (renderer != null)
		{
			shown += " sprite " + renderer.sprite.name + " alpha " + renderer.color.a.ToString("0.##") + " layer " + renderer.sortingLayerName;
		}
		if (target.GetComponent<Image>() != null)
		{
			shown += " alpha " + target.GetComponent<Image>().color.a.ToString("0.##");
		}
		if (target.GetComponent<Text>() != null)
		{
			shown += " text " + target.GetComponent<Text>().text + " size " + target.GetComponent<Text>().fontSize;
		}
		if (target.GetComponent<Toggle>() != null)
		{
			shown += " on " + target.GetComponent<Toggle>().isOn + " interactable " + target.GetComponent<Toggle>().interactable;
		}
		Console.WriteLine(shown);
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		// Creating a GameObject adds it to the live scene, so whatever a scene builder makes is
		// that scene.
		GameObject made = new GameObject(name) { tag = tag };
		made.transform.position = new Vector3(x, y, 0);
		return made;
	}

	/// <summary>Adds a component with its inspector values; its art and sound are blank placeholders named after their fields.</summary>
	static T Add<T>(GameObject target, Action<T> inspector = null) where T : Component, new()
	{
		T added = target.AddComponent<T>();
		// Placeholders are set before the inspector runs, so the inspector can still replace one.
		foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip)))
		{
			// A field called sprite or clip takes the object's name, any other its own name: a
			// SpriteRenderer on Level1 gets a sprite named Level1.
			string placeholder = field.Name == "sprite" || field.Name == "clip" ? target.name : field.Name;
			field.SetValue(added, field.FieldType == typeof(Sprite) ? new Sprite(placeholder) : new AudioClip(placeholder));
		}
		inspector?.Invoke(added);
		return added;
	}

	static void AddButton(GameObject target, Action click)
	{
		Add<Button>(target).onClick.AddListener(click);
	}

	static void MainMenu()
	{
		Add<universal>(Make("UniversalHolder", 0, 0), u => u.deathScreenName = "death");
		GameObject background = Make("Background", 0, -5);
		Add<SpriteRenderer>(background);
		Add<mainmenuscroll>(background, m => { m.scrollspeed = 2; m.y1bot = -5; m.y2top = 5; });
		Add<Exiter>(Make("Exiter", 0, 0));
		// 1 is levelselect's place in the build order set by Start.
		OpenLS play = Add<OpenLS>(Make("Play", 0, 1), o => o.levelSelect = 1);
		AddButton(play.gameObject, play.Do);
		QuitApplication quit = Add<QuitApplication>(Make("Quit", 0, -1));
		AddButton(quit.gameObject, quit.Quit);
		GameObject keeper = Make("Keeper", 0, 0);
		Add<DontDestroy>(keeper);
		Add<EventSystemChecker>(keeper);
	}

	/// <summary>Five level nodes in a row; levels 4 and 5 lie on an island that needs 6 stars.</summary>
	static void LevelSelect()
	{
		Text stars = Add<Text>(Make("StarCounter", 0, 0));
		Text deaths = Add<Text>(Make("DeathCounter", 0, 0));
		// The camera starts at the middle of its bounds: x (0 + 12) / 2 = 6 and y (0 + 9) / 2 =
		// 4.5.
		GameObject camera = Make("Main Camera", 6, 4.5f);
		Add<Rigidbody2D>(camera);
		Add<TouchCamera>(camera, t => { t.minx = 0; t.miny = 0; t.maxx = 12; t.maxy = 9; t.continueMultiplier = 0.1f; t.speed = 0.5f; t.StarCounter = stars; t.DeathCounter = deaths; });
		Add<level_window_controller>(Make("Level_window_controller", 0, 0));
		for (int i = 1; i <= 5; i++)
		{
			int level = i;
			// Nodes lie at y 4 and x = 2 x level: Level1 to Level5 at x 2, 4, 6, 8 and 10.
			GameObject node = Make("Level" + level, level * 2, 4);
			Add<SpriteRenderer>(node);
			// Each node names the level before it, 0 for Level1; levels 4 and 5 ask for 6 stars,
			// and only Level4 points at IslandWarning.
			Add<Level_s_b>(node, b => { b.level = level; b.previousLevel = level - 1; b.minimumStars = level < 4 ? 0 : 6; b.hasWarning = level == 4; b.warningName = "IslandWarning"; });
		}
		GameObject warning = Make("IslandWarning", 9, 6);
		Add<IslandWarning>(warning);
		for (int i = 1; i <= 2; i++)
		{
			Add<SpriteRenderer>(Make("IslandWarning" + i, 9, 6)).transform.parent = warning.transform;
		}
		Add<MainReturner>(Make("MainReturner", 0, 0));
		GameObject dot = Make("TestDot", 1, 1);
		Add<SpriteRenderer>(dot);
		Add<teste_level_dot>(dot);
	}

	static void Win()
	{
		GameObject stars = Make("Stars", 0, 0);
		Add<Animator>(stars);
		Add<estrelas_get>(stars);
		OpenLS back = Add<OpenLS>(Make("Continue", 0, -2), o => o.levelSelect = 1);
		AddButton(back.gameObject, back.Do);
	}

	static void TutorialPrompt()
	{
		GameObject prompt = Make("Prompt", 0, 0);
		Add<SpriteRenderer>(prompt);
		Add<PromptGetter>(prompt);
		GameObject top = Make("PromptTop", 0, 3);
		GameObject bot = Make("PromptBot", 0, -3);
		// Top sits at y 3 and bottom at -3, so endy = y x 3 gives 9 and -9; the foreach variable
		// is new each pass, so each lambda reads its own edge.
		foreach (GameObject edge in new[] { top, bot })
		{
			Add<Rigidbody2D>(edge);
			Add<PromptEdge>(edge, p => { p.endy = edge.transform.position.y * 3; p.speed = 50; });
		}
		GameObject background = Make("PromptBG", 0, 0);
		Add<AudioSource>(background);
		Add<PromptBG>(background, p => { p.top = top; p.bot = bot; });
	}

	/// <summary>One demo layout for every level: a straight climb over two gold apples to the goal (the third
	/// star), with the power fruits, then ice and crimson, up to either side.</summary>
	static void Level(int level)
	{
		GameObject camera = Make("Main Camera", 0, 0);
		Add<CameraController>(camera, c => { c.startWaitTime = 1; c.scrollSpeed = 1; c.scrollDistance = 4; });
		GameObject player = Make("Player", 0, 0);
		Add<SpriteRenderer>(player);
		Add<Rigidbody2D>(player);
		// Only the player carries both a Rigidbody2D and a Collider2D in a level, and the engine
		// only pairs colliders when one side has a body, so every trigger here involves the
		// player.
		Add<Collider2D>(player, c => c.size = new Vector2(0.8f, 0.8f));
		Add<Animator>(player);
		Add<AudioSource>(player);
		// A prefab stays out of the scene list, so this cloud never updates or collides; the tests
		// find its copies as Cloud(Clone).
		GameObject cloud = SceneManager.Prefab("Cloud");
		Add<SpriteRenderer>(cloud);
		Add<CloudPoof>(cloud, c => { c.startscale = 1; c.endscale = 3; c.duration = 0.5f; c.opacity = 0.8f; });
		PlayerController controller = Add<PlayerController>(player, p => { p.mobile = mobile; p.speed = 10; p.mobileAdjust = 1; p.verticalAdjust = 0.3f; p.horizontalAddSpeed = 1.5f; p.backwardsAddSpeed = 2; p.leftEdge = -3; p.rightEdge = 3; p.winLevel = 3; p.cloud = cloud; });
		GameObject shadow = Make("blobshadow", 0, -0.3f);
		Add<SpriteRenderer>(shadow, r => r.color = new Color(1, 1, 1, 0.8f));
		Add<BlobSahdow>(shadow, b => b.duration = 1);
		Add<bordercontroller>(shadow, b => b.followed = player);
		// The tests expect the border, tagged GameBorder, to stay 6 below the camera it follows.
		GameObject border = Make("GameBorder", 0, -6, "GameBorder");
		Add<Collider2D>(border, c => c.size = new Vector2(10, 1));
		Add<bordercontroller>(border, b => b.followed = camera);
		lava_ice powers = Add<lava_ice>(Make("Lava_Ice", 0, 0), l => l.lossSpeed = 20);
		foreach (string overlay in new[] { "BackgroundLava", "CheckLava", "BackgroundIce", "CheckIce" })
		{
			Add<Image>(Make(overlay, 0, 0));
		}
		// Listeners run in the order added, lava_ice first, then the player; both ignore the new
		// value, so switching on or off makes the same calls.
		Toggle ice = Add<Toggle>(Make("IceButton", 0, 0));
		ice.onValueChanged.AddListener(on => powers.IceClick());
		ice.onValueChanged.AddListener(on => controller.IceModeActivate());
		Toggle lava = Add<Toggle>(Make("LavaButton", 0, 0));
		lava.onValueChanged.AddListener(on => powers.LavaClick());
		lava.onValueChanged.AddListener(on => controller.LavaModeActivate());
		// Gold apples lie straight above the start at y 2 and 4, on the way to the goal at y 12;
		// the power fruits sit 1.5 to either side.
		Fruit("GoldApple1", 0, 2, "GoldApple");
		Fruit("GoldApple2", 0, 4, "GoldApple");
		Fruit("IceApple", -1.5f, 1.5f, "IceApple");
		Fruit("LavaApple", 1.5f, 1.5f, "LavaApple");
		Add<Collider2D>(Make("Ice", -2.5f, 3, "Ice"), c => c.size = new Vector2(2, 1));
		Add<Collider2D>(Make("Crimson", 2.5f, 3, "Crimson"));
		Add<Collider2D>(Make("Goal", 0, 12, "GameEnd"), c => c.size = new Vector2(2, 1));
		GameObject eye = Make("EvilEye", -1.5f, 5);
		Add<Animator>(eye);
		Add<EvilEye>(eye, e => { e.triggerdistance = 2; e.duration = 1; });
		GameObject bird = Make("Bird", 1.5f, 7);
		Add<Animator>(bird);
		Add<Rigidbody2D>(bird);
		Add<SpriteRenderer>(bird);
		Add<Bird>(bird, b => { b.triggerdistance = 2; b.duration = 2; b.animationdur = 0.5f; b.speedx = 3; b.speedy = 3; });
		GameObject bush = Make("Bush", 1, 3);
		Add<SpriteRenderer>(bush);
		Add<RenderLayerChanger>(bush, r => r.difference = 0.5f);
		if (level == 1)
		{
			Add<TutorialRequester>(Make("TutorialRequester", 0, 0), t => t.thislevel = 1);
		}
	}

	/// <summary>A gold apple, or a power fruit that reuses the GoldApple component.</summary>
	static void Fruit(string name, float x, float y, string tag)
	{
		// The tag, not the component, tells fruits apart, since every fruit uses GoldApple.
		GameObject fruit = Make(name, x, y, tag);
		Add<SpriteRenderer>(fruit);
		Add<Collider2D>(fruit);
		Add<GoldApple>(fruit);
	}
}
