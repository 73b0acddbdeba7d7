/*
 * Builds each game level as GameObjects wired to the game's scripts, then carries out typed
 * commands against it and steps the Engine frame loop between them. Do redirects the console while
 * Run checks the command and acts on the target. It then folds repeated output lines and appends
 * every visible state that differs from the snapshot kept in seen. Frames advances the engine,
 * hands each new candy its spawner trigger through Meet, and performs a level change that a script
 * requested with Application.LoadLevel. Load clears the engine and the host's per-level state
 * before one builder method constructs the level, so only one level exists at a time.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// The engine's host part: builds each level in code, as the engine would load it from its scene
/// file, and drives it from typed commands, with the stand-in's frame loop between them.
/// </summary>
public static class Host
{
	/// <summary>
	/// Real seconds per frame: wait turns its seconds into whole frames of this length, so "wait 1"
	/// runs 10 frames and "wait 29.5" runs 295.
	/// </summary>
	public const float FrameSeconds = 0.1f;

	/// <summary>
	/// Button object name to the method its click sends; filled by Button and looked up
	/// case-insensitively, like Find.
	/// </summary>
	static readonly Dictionary<string, string> clicks = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
	/// <summary>
	/// Candies already sent their spawner trigger, so each one gets it only once per level.
	/// </summary>
	static readonly HashSet<GameObject> met = new HashSet<GameObject>();
	/// <summary>
	/// Last reported state; Changes compares with it and replaces it, and Load empties it so every
	/// state prints after a load.
	/// </summary>
	static Dictionary<string, string> seen = new Dictionary<string, string>();
	static GameObject player, spawner;
	/// <summary>
	/// The current stage's four digit labels, set by Stage before Keys reads them.
	/// </summary>
	static UILabel[] digits;

	/// <summary>Carries out one command; returns what it printed and what changed on screen.</summary>
	public static string Do(string line)
	{
		// A blank line returns "" without running a frame.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// Script output (Debug.Log, AudioSource) is captured as the reply; finally puts the
		// console back even if a script throws.
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			// Missing words are passed as "". The verb is lowercased, while the name stays as
			// typed because Find ignores case.
			string refusal = Run(words[0].ToLowerInvariant(), words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : "");
			// On a refusal no snapshot is taken, so the next command still reports changes against
			// the older one.
			if (refusal != null) return refusal + Environment.NewLine;
		}
		finally
		{
			Console.SetOut(console);
		}
		return Collapse(printed.ToString()) + Changes();
	}

	/// <summary>
	/// Also matches name + "(Clone)", so an instantiated candy is found by its prefab's name; the
	/// first match in Engine.objects order wins.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.Find(o =>
		string.Equals(o.name, name, StringComparison.OrdinalIgnoreCase) || string.Equals(o.name, name + "(Clone)", StringComparison.OrdinalIgnoreCase));

	// Returns why the command can't be carried out, or null once it is.
	static string Run(string verb, string name, string value)
	{
		// Both an unparsable number and a level that Load rejects give the same refusal.
		if (verb == "load") return int.TryParse(name, out int level) && Load(level) ? null : "no level " + name;
		if (verb == "wait")
		{
			// Seconds are parsed with the invariant culture, and negative values are refused.
			if (!float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0) return "wait takes seconds";
			Frames((int)Math.Round(seconds / FrameSeconds));
			return null;
		}
		// Only these verbs go on to the object lookup.
		if (verb != "click" && verb != "enter" && verb != "stay" && verb != "leave" && verb != "slider") return "unknown command " + verb;
		GameObject target = Find(name);
		if (target == null) return "no object " + name;
		// activeInHierarchy also refuses a key whose parent Keypad or QuizMachine is hidden.
		if (!target.activeInHierarchy) return target.name + " is hidden";
		if (verb == "click")
		{
			UIButton button = target.GetComponent<UIButton>();
			if (button == null) return target.name + " is no button";
			if (!button.isEnabled) return target.name + " is disabled";
			// A button with no mapped method passes every check and still runs a frame.
			// SendMessage calls the method on each component that has it.
			if (clicks.TryGetValue(target.name, out string method)) target.SendMessage(method);
		}
		else if (verb == "slider")
		{
			UISlider slider = target.GetComponent<UISlider>();
			// Refused if the object has no UISlider or the value does not parse; otherwise the
			// value is written as given.
			if (slider == null || !float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float to)) return "slider takes a slider and a value";
			slider.value = to;
		}
		else
		{
			// Only Candy and Stage create a player. The player's collider is passed as the other
			// collider, as the physics engine would pass it.
			if (player == null || target.GetComponent<Collider>() == null) return "the player can't reach " + target.name;
			target.SendMessage(verb == "enter" ? "OnTriggerEnter" : verb == "stay" ? "OnTriggerStay" : "OnTriggerExit", player.GetComponent<Collider>());
		}
		// One frame after each action, so reactions in Update show up in the diff.
		Frames(1);
		return null;
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(FrameSeconds);
			// Runs after the frame, so a candy instantiated during that frame gets its trigger in
			// the same step.
			if (spawner != null) Meet();
			// Cleared before Load because Load runs a frame that may set it again; that request is
			// handled inside the nested Frames. The remaining frames of a wait then run in the new
			// level.
			if (Application.nextLevel is int level)
			{
				Application.nextLevel = null;
				Load(level);
			}
		}
	}

	// As the physics engine would report it, each candy's trigger meets the spawner where it is spawned.
	static void Meet()
	{
		// The list is copied because a trigger handler may create objects, which adds them to
		// Engine.objects. met.Add is false for a candy seen before.
		foreach (GameObject candy in Engine.objects.ToArray())
			if (candy != player && candy != spawner && candy.GetComponent<Collider>() != null && met.Add(candy))
				candy.SendMessage("OnTriggerEnter", spawner.GetComponent<Collider>());
	}

	/// <summary>Unloads the scene and builds the level, then runs its first frame.</summary>
	static bool Load(int level)
	{
		// The accepted levels are 1 for home, 11 to 17 for stages 1 to 7, 31 for the candy game
		// and 40 for the ranking.
		if (level != 1 && level != 31 && level != 40 && (level < 11 || level > 17)) return false;
		// Static game state in GameManager_Script is not reset here; only the scene and the host's
		// own state are.
		Engine.Unload();
		clicks.Clear();
		met.Clear();
		seen = new Dictionary<string, string>();
		player = spawner = null;
		if (level == 1) Home();
		else if (level == 31) Candy();
		else if (level == 40) Ranking();
		else Stage(level - 10);
		// This first frame runs Awake and Start on every script of the new level.
		Frames(1);
		return true;
	}

	static void Home()
	{
		Button<CandyStartBtnEvent>("CandyStart", "ClickCandyStartBtn");
		Button<StartRankingShowBtnEvent>("Ranking", "ClickShowRankBtn");
	}

	static void Candy()
	{
		// The spawner's collider is the one that Meet passes to each candy.
		spawner = Add("CandySpawner");
		spawner.transform.position = new Vector3(0, 1, 0);
		spawner.AddComponent<Collider>();
		var spawn = spawner.AddComponent<CandySpawner_Script>();
		// Components added to a prefab after Prefab are copied to each instance by Instantiate.
		spawn.smallCandy = Prefab("SmallCandy");
		spawn.bigCandy = Prefab("BigCandy");
		foreach (GameObject candy in new[] { spawn.smallCandy, spawn.bigCandy })
		{
			candy.AddComponent<Collider>();
			candy.AddComponent<AudioSource>();
		}
		spawn.smallCandy.AddComponent<SmallCandy_Script>().candyaudioClip = Clip("candy");
		spawn.bigCandy.AddComponent<BigCandy_Script>().candyaudioClip = Clip("candy");
		Player();
		Add<UILabel>("ScoreLabel").gameObject.AddComponent<ScoreLabel_Script>();
		Button<CandyEndingHomeBtnEvent>("Home", "clickHomeBtn");
	}

	static void Ranking()
	{
		Add<SevendayRanking>("Ranking");
		Button<ShowRankingBtnEvent>("ShowRanking", "ClickRankBtn");
	}

	static void Stage(int stage)
	{
		// Set before the first frame, so the scripts' Start already sees the stage number.
		GameManager_Script.stageNum = stage;
		// With a 400 by 800 screen, the main camera's size and the viewport anchors below map to
		// whole pixels.
		Screen.SetResolution(400, 800, false);
		Player();
		var joystick = Add<CNJoystick>("Joystick");
		GameObject battery = Add<Collider>("Battery").gameObject;
		battery.AddComponent<Batterycheck_Script>();
		var slider = Add<UISlider>("BatterySlider");
		var touch = Button<TouchBtnEvent_Script>("Touch", "clickTouchBtn").GetComponent<UIButton>();
		var earn = Button<EarnBtnEvent_Script>("Earn", "clickEarnBtn");
		var pause = Add<UIButton>("Pause");
		var earnExit = Button<EarnExitBtnEvent_Script>("EarnExit", "ClickEarnExitBtn");
		// Each chained assignment gives the Earn and EarnExit scripts the same object.
		earn.earnExitBtn = earnExit.earnExitBtn = earnExit.gameObject;
		earn.controllobj = earnExit.controllobj = joystick;
		earn.pauseBtn = earnExit.pauseBtn = pause;
		earn.touchBtn = earnExit.touchBtn = touch;
		GameObject exit = Add("Exit"), alarm = Add("ExitAlarm");

		// The quiz machine's parts come before its camera's script, which hides the machine at the start.
		GameObject quiz = Add("QuizMachine"), keypad = Add("Keypad", quiz);
		// A new array for each stage; Keys reads whatever this holds when it runs.
		digits = new UILabel[4];
		for (int i = 0; i < 4; i++) digits[i] = Add<UILabel>("Digit" + i, quiz);
		var result = Add<UILabel>("ResultLabel", quiz);
		Add<UILabel>("PasswordLabel", quiz).gameObject.AddComponent<passwordLabel_Script>();
		Keys(Button<numbutton0_Script>("0", "clickzeroBtn", keypad));
		Keys(Button<numbutton1_Script>("1", "Click1Btn", keypad));
		Keys(Button<numbutton2_Script>("2", "Click2Btn", keypad));
		Keys(Button<numbutton3_Script>("3", "Click3Btn", keypad));
		Keys(Button<numbutton4_Script>("4", "Click4Btn", keypad));
		Keys(Button<numbutton5_Script>("5", "Click5Btn", keypad));
		Keys(Button<numbutton6_Script>("6", "Click6Btn", keypad));
		Keys(Button<numbutton7_Script>("7", "Click7Btn", keypad));
		Keys(Button<numbutton8_Script>("8", "Click8Btn", keypad));
		Keys(Button<numbutton9_Script>("9", "Click9Btn", keypad));
		Keys(Button<clearbtn_Script>("Clear", "clickclearbtn", keypad));
		var ok = Button<okbtn_Script>("OK", "clickOKbtn", quiz);
		Keys(ok);
		ok.resultLabel = result;
		ok.buttonobj = keypad;
		ok.successEffect = Prefab("SuccessEffect");
		ok.batteryslider = slider;
		ok.batterycollider = battery;
		ok.ExitObj = exit;
		ok.exitAlarm = alarm;
		var quizCamera = Add<Camera>("QuizCamera");
		var quizExit = Button<exitbtn_Script>("QuizExit", "clickexitbtn", quiz);
		Keys(quizExit);
		quizExit.quizcamera = quizCamera;
		quizExit.quizmachine = quiz;
		quizExit.controller = joystick.gameObject;
		quizExit.touchbtn = touch;
		quizExit.adbtn = earn.GetComponent<UIButton>();
		quizExit.pausebtn = pause;
		var control = quizCamera.gameObject.AddComponent<controlquizcamera_Script>();
		control.quizmachine = quiz;
		control.movecontroller = joystick.gameObject;
		control.quizcamera = quizCamera;
		control.touchbtn = touch;
		control.Adbtn = earn.GetComponent<UIButton>();
		control.pauseBtn = pause;

		GameObject doorLight = Add<Renderer>("DoorLight").gameObject;
		doorLight.AddComponent<AudioSource>();
		var light = doorLight.AddComponent<DoorLight_Script>();
		light.batteryus = slider;
		light.doorclip = Clip("door");

		// The main camera shows one world unit a pixel; the viewport camera fits between its anchors.
		var main = Add<Camera>("MainCamera");
		// The tag lets Camera.main find this camera.
		main.gameObject.tag = "MainCamera";
		// Integer division gives 800 / 2 = 400, and WorldToScreenPoint then scales by 800 / (2 *
		// 400) = 1 pixel a unit.
		main.orthographicSize = Screen.height / 2;
		var viewport = Add<Camera>("ViewportCamera").gameObject.AddComponent<UIViewport>();
		viewport.topLeft = Add("TopLeft").transform;
		// Seen from the main camera at the origin, (-100, 100) lands on screen at (100, 500) and
		// (100, -200) at (300, 200).
		viewport.topLeft.position = new Vector3(-100, 100, 0);
		viewport.bottomRight = Add("BottomRight").transform;
		viewport.bottomRight.position = new Vector3(100, -200, 0);
	}

	static void Player()
	{
		player = Add("ControllerPlayer");
		player.tag = "Player";
		player.AddComponent<Collider>();
	}

	static GameObject Add(string name, GameObject parent = null)
	{
		var added = new GameObject(name);
		if (parent != null) added.transform.parent = parent.transform;
		return added;
	}

	/// <summary>
	/// Requires a parameterless constructor; the component attaches to a new object.
	/// </summary>
	static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Add(name, parent).AddComponent<T>();

	// An NGUI button whose click calls the named method of its script.
	static T Button<T>(string name, string method, GameObject parent = null) where T : Component, new()
	{
		// A later button with the same name replaces the earlier mapping.
		clicks[name] = method;
		return Add<UIButton>(name, parent).gameObject.AddComponent<T>();
	}

	// Wires the four digit labels into a keypad script's numlabel0 to numlabel3.
	static void Keys(Component script)
	{
		// Works by reflection, so every script passed in must declare public fields numlabel0 to
		// numlabel3.
		for (int i = 0; i < 4; i++) script.GetType().GetField("numlabel" + i).SetValue(script, digits[i]);
	}

	// A prefab: an object kept out of the scene, for scripts to instantiate.
	static GameObject Prefab(string name)
	{
		var prefab = new GameObject(name);
		// The constructor registers every object, so removing it keeps the prefab out of frames,
		// Find and Changes.
		Engine.objects.Remove(prefab);
		return prefab;
	}

	// A blank clip: there is no sound here, only its name.
	static AudioClip Clip(string name) => new AudioClip { name = name };

	// Folds a line printed many times in a row into one.
	static string Collapse(string printed)
	{
		var lines = new StringBuilder();
		// Blank lines are dropped before runs are counted.
		string[] all = printed.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0, run; i < all.Length; i += run)
		{
			// For "a", "a", "b" the run is 2, so the output is "a (x2)" and then "b".
			for (run = 1; i + run < all.Length && all[i + run] == all[i]; run++) { }
			lines.AppendLine(run > 1 ? all[i] + " (x" + run + ")" : all[i]);
		}
		return lines.ToString();
	}

	// What a player would see change since the last command.
	static string Changes()
	{
		var now = new Dictionary<string, string>();
		foreach (GameObject o in Engine.objects)
		{
			// A part shows only while its parent does, so it is named under it.
			string name = o.transform.parent == null ? o.name : o.transform.parent.gameObject.name + "/" + o.name;
			now[name] = o.activeSelf ? "shown" : "hidden";
			// Every per-component entry has a space in its key, which Changes relies on when it
			// reports objects that are gone.
			if (o.GetComponent<UILabel>() is UILabel label) now[name + " text"] = label.enabled ? "\"" + label.text + "\"" : "off";
			if (o.GetComponent<UIButton>() is UIButton button) now[name + " button"] = button.isEnabled ? "enabled" : "disabled";
			if (o.GetComponent<CNJoystick>() is CNJoystick joystick) now[name + " joystick"] = joystick.enabled ? "on" : "off";
			if (o.GetComponent<Camera>() is Camera camera) now[name + " camera"] = "depth " + camera.depth + ", rect " + camera.rect + ", size " + camera.orthographicSize;
			if (o.GetComponent<Renderer>() is Renderer renderer) now[name + " colour"] = renderer.material.color.ToString();
		}
		// Score and time scale are always reported, so they print whenever they change.
		now["score"] = GameManager_Script.Score.ToString();
		now["time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
		var lines = new StringBuilder();
		foreach (var pair in now)
			if (!seen.TryGetValue(pair.Key, out string old) || old != pair.Value) lines.AppendLine(pair.Key + ": " + pair.Value);
		// Skipping keys that contain a space makes a removed object print one "gone" line, not one
		// line per component.
		foreach (string key in seen.Keys)
			if (!key.Contains(' ') && !now.ContainsKey(key)) lines.AppendLine(key + ": gone");
		seen = now;
		return lines.ToString();
	}
}
