// Plays the Unity player's part: loads a level through Mad Level Manager, builds that level's scene
// in code, runs its frames at 60 a second and takes typed commands, one a line.
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using MadLevelManager;
using UnityEngine;

public class Host {
	/// <summary>
	/// Lets Call find a script's lifecycle and message methods whether they are public or private;
	/// static methods are not found.
	/// </summary>
	const BindingFlags methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	/// <summary>
	/// Never reset on load, so Time.time keeps rising across levels.
	/// </summary>
	int frame;
	/// <summary>
	/// HashSet.Add returns true only the first time, so each script gets Start once; Build clears
	/// the set for a new scene.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	/// <summary>
	/// Loads the level named on the command line, or "Level 1", then runs one command per input
	/// line and prints a report after each. It returns 1 when the name is unknown.
	/// </summary>
	public static int Main(string[] args) {
		Host host = new Host();
		try {
			Console.WriteLine(host.Load(args.Length > 0 ? args[0] : "Level 1"));
		} catch (ArgumentException) {
			Console.WriteLine("No such level: " + args[0]);
			return 1;
		}
		string line;
		// Checking the quit flag before each read ends the loop right after the frame in which a
		// script quit, without waiting for more input.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
			Console.WriteLine(host.Run(line));
		if (Application.quitRequested)
			Console.WriteLine("The application quit.");
		return 0;
	}

	/// <summary>
	/// Time and Application are static, so without this a second host would inherit the old clock
	/// and quit flag.
	/// </summary>
	public Host() {
		Time.time = 0;
		Application.quitRequested = false;
	}

	/// <summary>
	/// LoadLevelByName only records the level and MadLevel.arguments. Build then makes the scene,
	/// and one Step runs Start and the first Update. An unknown name throws ArgumentException
	/// before anything is destroyed.
	/// </summary>
	public string Load(string level) {
		MadLevel.LoadLevelByName(level);
		Build();
		Step();
		return Report();
	}

	// Runs one command; every command but wait is followed by one frame.
	public string Run(string line) {
		// Empty entries are dropped, so repeated spaces don't matter; an empty line gives command
		// "" and ends up at "Can't read".
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		try {
			if (command == "wait" && words.Length == 2) {
				// Seconds are rounded to frames: "wait 2.5" gives 150, "wait 0.02" gives 1.2,
				// which rounds to 1, and zero or negative gives none.
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 60);
				for (int i = 0; i < frames && !Application.quitRequested; i++)
					Step();
			} else if (command == "send" && (words.Length == 3 || words.Length == 4)) {
				// As SendMessage: every script of the object that has the method.
				bool called = false;
				// Every script on every object with that name is tried. called becomes true if any
				// of them has the method.
				foreach (MonoBehaviour script in Scripts())
					if (script.gameObject.name == words[1])
						called |= Call(script, words[2], words.Length == 4 ? words[3] : null);
				// No frame runs when nothing was called.
				if (!called)
					return "Can't read: no object " + words[1] + " with " + words[2];
				Step();
			} else if (command == "key" && words.Length == 2) {
				// Enum.Parse accepts a KeyCode name such as Backspace. An unknown name throws
				// ArgumentException, which is reported below.
				Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Step();
			} else if (command == "click" && words.Length > 1) {
				// Everything after "click" in the trimmed line, inner spaces kept, is the button's
				// label, so "click Try again" clicks "Try again".
				GUI.clicked = line.Trim().Substring(5).Trim();
				Step();
			} else if (command == "move" && words.Length == 4) {
				// Only x and z come from the command and y is kept, so "move Player 100 80" gives
				// (100, y, 80).
				GameObject go = GameObject.Find(words[1]);
				if (go == null)
					return "Can't read: no object " + words[1];
				go.transform.position = new Vector3(float.Parse(words[2], CultureInfo.InvariantCulture),
					go.transform.position.y, float.Parse(words[3], CultureInfo.InvariantCulture));
				Step();
			} else {
				return "Can't read: " + line;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException || e is InvalidCastException || e is OverflowException) {
			return "Can't read: " + line + " (" + e.Message + ")";
		}
		return Report();
	}

	// One frame: Start before a script's first Update, then Update, FixedUpdate and OnGUI; a level
	// that a script loaded is built after it.
	void Step() {
		// After frame 150, Time.time is 2.5. deltaTime stays fixed at one sixtieth.
		frame++;
		Time.deltaTime = 1f / 60;
		Time.time = frame / 60f;
		// The list is taken once per frame, so objects made during the callbacks wait until the
		// next frame. Scripts on inactive objects are left out.
		MonoBehaviour[] scripts = Scripts();
		foreach (MonoBehaviour script in scripts)
			if (started.Add(script))
				Call(script, "Start", null);
		foreach (MonoBehaviour script in scripts)
			Call(script, "Update", null);
		foreach (MonoBehaviour script in scripts)
			Call(script, "FixedUpdate", null);
		// Cleared just before OnGUI, so the report shows only this frame's drawing.
		GUI.drawn.Clear();
		foreach (MonoBehaviour script in scripts)
			Call(script, "OnGUI", null);
		// The key and the click last exactly one frame.
		Input.keyDown = KeyCode.None;
		GUI.clicked = null;
		// Application.LoadLevel only sets levelToLoad. The scene is built here and its first frame
		// runs straight away, so one command that loads a level advances the clock two frames.
		if (Application.levelToLoad != null) {
			Build();
			Step();
		}
	}

	static MonoBehaviour[] Scripts() {
		// FindObjectsOfType returns only objects of the type asked for, so every cast holds.
		return Array.ConvertAll(UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)), o => (MonoBehaviour)o);
	}

	static bool Call(MonoBehaviour script, string method, string argument) {
		MethodInfo m = script.GetType().GetMethod(method, methods);
		if (m == null)
			return false;
		ParameterInfo[] parameters = m.GetParameters();
		// Only the first parameter is filled, from the text: "1000" becomes int 1000. A missing
		// argument for an int parameter throws InvalidCastException, which Run reports.
		object[] values = parameters.Length == 0 ? null
			: new object[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
		try {
			m.Invoke(script, values);
		} catch (TargetInvocationException e) {
			// As in Unity, a script's exception is logged and the frame goes on.
			Console.WriteLine(script.GetType().Name + "." + method + ": " + e.InnerException);
		}
		// True means the method was found and called, even if it threw.
		return true;
	}

	// Destroys the old scene, builds the one asked for and wakes its scripts.
	void Build() {
		// Destroying an object also destroys its children, which reaches inactive ones such as the
		// stars.
		foreach (UnityEngine.Object go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			UnityEngine.Object.Destroy(go);
		Application.loadedLevelName = Application.levelToLoad;
		// Without this, Step would build the level again on every frame.
		Application.levelToLoad = null;
		GUI.drawn.Clear();
		// Every script of the new scene gets Start on its first frame.
		started.Clear();
		int number;
		// A number such as "2" builds the GameUI scene, other nonempty text such as "third" builds
		// the GameManager scene, and "" (Level Select) builds nothing.
		if (int.TryParse(MadLevel.arguments, out number))
			BuildGameUI();
		else if (MadLevel.arguments != "")
			BuildGameManager();
		// Awake runs only after the whole scene exists and before any Start, so a script can find
		// any other object in it.
		foreach (MonoBehaviour script in Scripts())
			Call(script, "Awake", null);
	}

	/// <summary>
	/// This hierarchy is the path Shown looks up. The stars start inactive, and GameUI is added
	/// after all its children exist.
	/// </summary>
	void BuildGameUI() {
		Make("Player", null).AddComponent<PlayerHP>();
		Transform ui = Make("GameUI", null).transform;
		Transform game = Make("game", ui).transform;
		Children<UILabel>(game, "txt_HP", "txt_time", "txt_scoreshow");
		Children<UILabel>(Make("animalUI", ui).transform, "txt_zebra", "txt_stag", "txt_elephant", "txt_bear", "txt_lion", "txt_score");
		Transform next = Make("txt_next", Make("ButtonGroup", game).transform).transform;
		Make("star2", next).SetActive(false);
		Make("star3", next).SetActive(false);
		ui.gameObject.AddComponent<GameUI>();
		Make("GameQuit", null).AddComponent<GameQuit>();
		// The spawner stands well beyond the fat enemy's TrackDis from the player.
		Make("FatSpawner", null).transform.position = new Vector3(100, 0, 100);
		GameObject fat = Animal("FatEnemy", new Vector3(100, 0, 100));
		// Myself points at the enemy's own transform before Awake runs. The enemy starts at the
		// spawner's position.
		fat.AddComponent<FatEnemy>().Myself = fat.transform;
		GameObject goat = Animal("Goat", new Vector3(250, 0, 250));
		goat.AddComponent<GoatEnemy>().Myself = goat.transform;
	}

	/// <summary>
	/// Only the HUD, the player and the quit script are built; there are no enemies.
	/// </summary>
	void BuildGameManager() {
		Make("Player", null).AddComponent<PlayerHP>();
		GameObject hud = Make("GameManager", null);
		Children<GUITexture>(hud.transform, "health", "lion", "zebra");
		Children<GUIText>(hud.transform, "txt_life", "txt_time", "txt_lion", "txt_zebra", "txt_ammo");
		hud.AddComponent<GameManager>();
		Make("GameQuit", null).AddComponent<GameQuit>();
	}

	static GameObject Make(string name, Transform parent) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Makes one child per name, each with a new T whose name is the child's name.
	/// </summary>
	static void Children<T>(Transform parent, params string[] names) where T : Component, new() {
		foreach (string name in names)
			Make(name, parent).AddComponent<T>();
	}

	static GameObject Animal(string name, Vector3 position) {
		GameObject go = Make(name, null);
		go.transform.position = position;
		go.AddComponent<Animation>();
		go.AddComponent<Rigidbody>();
		return go;
	}

	// The level, its labels, its end state, what OnGUI drew and its profile entries.
	public string Report() {
		StringBuilder r = new StringBuilder();
		// Right after a new host's Load, frame 1 gives "== Level 2, 0.02 s".
		r.AppendFormat(CultureInfo.InvariantCulture, "== {0}, {1:0.00} s\n", Application.loadedLevelName, Time.time);
		if (Application.loadedLevelName == "Level Select") {
			// Level Select has no objects, so its report is only the profile entries for levels 1
			// to 18.
			for (int i = 1; i <= 18; i++)
				r.AppendLine(Entry("Level " + i));
			return r.ToString().TrimEnd();
		}
		// UILabel values come first, then GUIText, each group in order of creation, for example
		// txt_HP="800".
		foreach (UnityEngine.Object label in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
			r.AppendFormat("{0}=\"{1}\" ", label.name, ((UILabel)label).text);
		foreach (UnityEngine.Object label in UnityEngine.Object.FindObjectsOfType(typeof(GUIText)))
			r.AppendFormat("{0}=\"{1}\" ", label.name, ((GUIText)label).text);
		r.AppendLine();
		Transform player = GameObject.Find("Player").transform;
		r.AppendFormat("Player: hp {0} at {1}\n", player.GetComponent<PlayerHP>().hp, Where(player));
		foreach (UnityEngine.Object fat in UnityEngine.Object.FindObjectsOfType(typeof(FatEnemy)))
			r.AppendFormat("{0}: state {1} at {2}\n", fat.name, ((FatEnemy)fat).GetState(), Where(((FatEnemy)fat).transform));
		foreach (UnityEngine.Object goat in UnityEngine.Object.FindObjectsOfType(typeof(GoatEnemy)))
			r.AppendFormat("{0}: state {1} at {2}\n", goat.name, ((GoatEnemy)goat).GetState(), Where(((GoatEnemy)goat).transform));
		// A destroyed HUD compares equal to null, so only the scene's own HUD is reported.
		if (GameUI.Instance != null)
			r.AppendFormat("show_dead={0} show_next={1} star2={2} star3={3}\n", GameUI.Instance.show_dead, GameUI.Instance.show_next,
				Shown("star2"), Shown("star3"));
		if (GameManager.Instance != null)
			r.AppendFormat("show_dead={0} show_next={1}\n", GameManager.Instance.show_dead, GameManager.Instance.show_next);
		r.AppendLine("gui: " + string.Join(" ", GUI.drawn));
		int number;
		// Shows this level and the next, so an unlock is visible. Level 18 lists Level 19, which
		// has no values and so reads as locked.
		if (int.TryParse(MadLevel.arguments, out number))
			r.AppendLine(Entry("Level " + number) + "; " + Entry("Level " + (number + 1)));
		return r.ToString().TrimEnd();
	}

	static bool Shown(string star) {
		// Transform.Find also walks inactive children, which GameObject.Find skips.
		return GameUI.Instance.transform.Find("game/ButtonGroup/txt_next/" + star).gameObject.activeSelf;
	}

	static string Where(Transform t) {
		// Shows the ground plane only, x and z to one decimal.
		return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", t.position.x, t.position.z);
	}

	static string Entry(string level) {
		// Counts the star_1 to star_3 flags, giving 0 to 3. Unset values read as locked=True and
		// completed=False.
		int stars = 0;
		for (int i = 1; i <= 3; i++)
			if (MadLevelProfile.GetLevelBoolean(level, "star_" + i))
				stars++;
		return level + ": locked=" + MadLevelProfile.IsLocked(level) + " completed=" + MadLevelProfile.IsCompleted(level) + " stars=" + stars;
	}
}
