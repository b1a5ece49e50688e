using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part on the stand-in in stubs/. It opens Menu, reads one command a
/// line and prints the screen after each.
/// </summary>
public static partial class Play {
	static void Main(string[] args) {
		Start(args.Contains("mobile"));
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null) { Do(line); }
	}

	/// <summary>A fresh start on Menu; mobile runs it as a phone.</summary>
	public static void Start(bool mobile) {
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Reset();
		pads.Clear();
		Application.isMobilePlatform = mobile;
		Register();
		UnityEngine.SceneManagement.SceneManager.LoadScene("Menu");
		Run(1);
	}

	/// <summary>
	/// click NAME, press NAME, release NAME, down KEY, up KEY, tilt X, wait SECONDS.
	/// </summary>
	public static void Do(string command) {
		string[] words = command.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		int frames = 1;
		switch (words[0]) {
			case "click":
				Button button = GameObject.Find(arg)?.GetComponent<Button>();
				if (button) { button.onClick?.Invoke(); } else { Console.WriteLine("no button " + arg); }
				break;
			case "press":
			case "release":
				GameObject pad = GameObject.Find(arg);
				if (pad && pads.ContainsKey(pad)) { (words[0] == "press" ? pads[pad].down : pads[pad].up)(); }
				else { Console.WriteLine("no pad " + arg); }
				break;
			case "down":
			case "up":
				if (Enum.TryParse(arg, out KeyCode key)) { Input.Press(key, words[0] == "down"); }
				else { Console.WriteLine("no key " + arg); }
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(arg), 0, 0);
				break;
			case "wait":
				frames = Math.Max(1, (int)Math.Round(float.Parse(arg) / Time.fixedDeltaTime));
				break;
			default:
				Console.WriteLine("no command " + words[0]);
				break;
		}
		Run(frames);
	}

	/// <summary>Runs the frames, then on through any scene load, and prints the screen.</summary>
	static void Run(int frames) {
		bool loaded = false;
		for (int i = 0; i < frames || loaded || Engine.loading; i++) { loaded = Engine.Frame(); }
		Console.WriteLine("== " + Engine.sceneName);
		foreach (GameObject root in Engine.roots) { Print(root.transform); }
	}
	static void Print(Transform t) {
		if (!t.gameObject.activeSelf) { return; }
		Text text = t.GetComponent<Text>();
		Slider slider = t.GetComponent<Slider>();
		Button button = t.GetComponent<Button>();
		if (text) { Console.WriteLine(t.name + ": " + text.text); }
		if (slider) { Console.WriteLine(t.name + ": " + slider.value); }
		if (button) { Console.WriteLine("[" + t.name + (button.image.sprite ? " " + button.image.sprite.name : "") + "]"); }
		for (int i = 0; i < t.childCount; i++) { Print(t.GetChild(i)); }
	}
}
