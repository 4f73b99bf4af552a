using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start. It plays the engine's part: builds each scene's objects as the editor would, with blank
/// clips and textures, runs the frames and turns typed commands into the player's clicks, keys and taps.
/// </summary>
public static class Program {

	/// <summary>
	/// Real seconds a frame.
	/// </summary>
	const float step = 0.1f;

	public static void Main () {
		Console.WriteLine(open(0));
		string line;
		while((line = Console.ReadLine()) != null)
			Console.WriteLine(command(line));
	}

	/// <summary>
	/// Opens a scene afresh, as the editor does, and runs its first frame.
	/// </summary>
	public static string open (int index) {
		if(Engine.scenes.Count == 0)
			register();
		Engine.open(index);
		return run(1);
	}

	static void register () {
		Engine.register(0, "menu", menu);
		Engine.register(1, "tutorial", null);
		Engine.register(2, "store", null);
		Engine.register(3, "level selection", selection);
		// Build indices 12, 13, 22 and 23 hold no script of this project.
		int n = 0;
		for(int i = 4; i <= 27; i++)
			if(i % 10 == 2 || i % 10 == 3)
				Engine.register(i, "empty", null);
			else
				Engine.register(i, "level" + ++n, level);
	}

	/// <summary>
	/// One typed command: esc, tap, wait S, load N, or the name of a button's method in the open scene.
	/// </summary>
	public static string command (string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return "";
		string name = words[0];
		if(line.Trim() == "esc")
			Input.press(KeyCode.Escape);
		else if(line.Trim() == "tap")
			Input.press(0);
		else if(words.Length == 2 && name == "wait" && float.TryParse(words[1], out float seconds))
			return run(Math.Max(1, (int)Math.Round(seconds / step)));
		else if(words.Length == 2 && name == "load" && int.TryParse(words[1], out int index) && Engine.scenes.ContainsKey(index))
			return open(index);
		else {
			MonoBehaviour button = words.Length > 1 ? null : Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>())
				.FirstOrDefault(b => b.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes) != null);
			if(button == null)
				return "unknown command: " + line;
			// The scripts' Update shows the click's effect on the next frame.
			return run(2, () => button.GetType().GetMethod(name).Invoke(button, null));
		}
		return run(1);
	}

	/// <summary>
	/// Runs frames, one more after a scene load so that its Start runs, then shows the screen.
	/// </summary>
	static string run (int frames, Action click = null) {
		for(int i = 0; i < frames; i++, click = null)
			if(Engine.frame(step, click))
				Engine.frame(step, null);
		return screen();
	}

	/// <summary>
	/// What the player sees: the active objects (an enemy with its health, an animation with its clip),
	/// then the HUD texts, the slider, what the GUI drew, the cameras on, time scale and sound.
	/// </summary>
	static string screen () {
		var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
		var seen = shown.Select(o => o.name
			+ (o.GetComponent<dinoAI>() != null ? " (" + o.GetComponent<dinoAI>().enemyhealth + ")" : "")
			+ (o.GetComponent<Animation>()?.playing != null ? " (" + o.GetComponent<Animation>().playing + ")" : ""));
		var hud = shown.Select(o => o.GetComponent<Text>()?.text).Where(t => t != null)
			.Concat(shown.Select(o => o.GetComponent<Slider>()).Where(s => s != null).Select(s => "health " + s.value))
			.Concat(GUI.drawn.Select(t => "drawn: " + t.name))
			.Concat(shown.Where(o => o.GetComponent<Camera>()?.enabled == true).Select(o => "camera: " + o.name))
			.Append("time " + Time.timeScale).Append(AudioListener.pause ? "sound paused" : "sound on");
		return "[" + Application.loadedLevel + " " + Application.loadedLevelName + "] " + string.Join(", ", seen) + "\n  " + string.Join(" | ", hud);
	}

	static AudioClip clip (string name) {
		return new AudioClip { name = name, length = 0.5f };
	}

	static GameObject child (GameObject parent, string name) {
		GameObject o = new GameObject(name);
		o.transform.parent = parent.transform;
		return o;
	}

	static void menu () {
		menucontroler m = new GameObject("menu").AddComponent<menucontroler>();
		m.menubox = new GameObject("menu box");
		m.settingbox = new GameObject("settings box");
		m.exitbox = new GameObject("exit box");
		m.soundon = new GameObject("sound on icon");
		m.soundoff = new GameObject("sound off icon");
		m.crash1 = clip("click");
	}

	static void selection () {
		leveklselection buttons = new GameObject("level buttons").AddComponent<leveklselection>();
		buttons.loading = new GameObject("loading");
		buttons.crash1 = clip("click");
		levelselection locks = new GameObject("locks").AddComponent<levelselection>();
		for(int i = 2; i <= 8; i++)
			typeof(levelselection).GetField("Level" + i).SetValue(locks, new GameObject("Level" + i + " lock"));
	}

	/// <summary>
	/// Every level: three enemies in line behind the crosshair, a wall behind them, two civilians aside.
	/// </summary>
	static void level () {
		gamecontroler game = new GameObject("game").AddComponent<gamecontroler>();
		game.gameover = new GameObject("game over panel");
		game.gameclear = new GameObject("level clear panel");
		game.gamepause = new GameObject("pause panel");
		game.weldone = new GameObject("weldone");
		game.mission_complete = new GameObject("mission complete");
		game.ui = new GameObject("hud");
		game.ui2freak = new GameObject("touch controls");
		game.ui3 = new GameObject("pause button");
		game.Traget = child(game.ui, "target").AddComponent<Text>();
		game.reward = child(game.ui, "reward").AddComponent<Text>();
		game.playerhealth = child(game.ui, "health bar").AddComponent<Slider>();
		game.player = new GameObject("player");
		GameObject hero = child(game.player, "player2");
		hero.AddComponent<HeroCtrl>().armed = true;
		GameObject eye = child(hero, "player camera");
		eye.tag = "MainCamera";
		eye.AddComponent<Camera>();
		eye.AddComponent<AudioSource>();
		playerraycast gun = eye.AddComponent<playerraycast>();
		gun.player_health = 100;
		gun.crosshair = new Texture { name = "crosshair" };
		gun.Firesound = clip("fire");
		gun.blood = new[] { effect("blood"), effect("sparks"), effect("dust") };
		gun.muzzelflash = child(eye, "muzzle flash");
		gun.playerragdool = Engine.prefab(new GameObject("ragdoll"));
		gun.playerragdool.AddComponent<selfremove>();
		new GameObject("mission camera").AddComponent<Camera>().enabled = false;
		string[] tags = { "robot", "soilder", "robot" };
		for(int i = 0; i < tags.Length; i++) {
			GameObject enemy = new GameObject(tags[i] + (i + 1)) { tag = tags[i] };
			enemy.transform.position = new Vector3(0, 0, 10 * (i + 1));
			enemy.AddComponent<Collider>();
			dinoAI ai = enemy.AddComponent<dinoAI>();
			ai.enemyhealth = 20;
			ai.enemydamage = 10;
			ai.attackrate = 1;
			ai.attackdamage = 5;
		}
		game.totalenemy = tags.Length;
		GameObject wall = new GameObject("wall") { tag = "Environment" };
		wall.transform.position = new Vector3(0, 0, 50);
		wall.AddComponent<Collider>().radius = 5;
		for(int i = 1; i <= 2; i++) {
			GameObject civilian = new GameObject("civilian" + i) { tag = "civilian" };
			civilian.transform.position = new Vector3(i * 10 - 15, 0, 20);
			civilian.AddComponent<Animation>();
		}
	}

	static GameObject effect (string name) {
		return Engine.prefab(new GameObject(name));
	}
}
