// The start: does what Unity's player does for the game - registers its three scenes, loads the first and
// runs frames, driven by one typed command a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static class Host
{
	public const string Usage = "usage: Host [--data DIR] [--scene N] [--market ANDROID_GOOGLEPLAY|ANDROID_GAMESCLUB]   commands: wait S | click NAME | key NAME | focus off|on | show | remote KEY=VALUE... | quit";

	// Where the game's log lines and the commands' answers go.
	public static TextWriter Out = Console.Out;
	static int exceptionsPrinted;

	// Registers the scenes, starts a fresh engine on the data folder and loads the first scene (0, or another
	// one started directly as the editor's Play would).
	public static void Setup(string dataPath, int scene = 0)
	{
		Engine.RegisterScene(0, "Splash", Scene0.Build);
		Engine.RegisterScene(1, "MainMenu", Scene1.Build);
		Engine.RegisterScene(2, "Arcade-V1", Scene2.Build);
		Directory.CreateDirectory(dataPath);
		Engine.Reset(dataPath);
		exceptionsPrinted = 0;
		Engine.LogSink = Print;
		Scene0.MakeManagerPrefabs();
		SceneManager.LoadScene(scene);
		Engine.Step();
	}

	static void Print(LogType type, string message)
	{
		if (type == LogType.Exception) { PrintExceptions(); return; }
		Out.WriteLine(type == LogType.Log ? message : type.ToString().ToLower() + ": " + message);
	}

	// Exceptions the scripts logged, each with its stack.
	static void PrintExceptions()
	{
		for (; exceptionsPrinted < Engine.Exceptions.Count; exceptionsPrinted++)
			Out.WriteLine("exception: " + Engine.Exceptions[exceptionsPrinted]);
	}

	// Runs one command; returns what it answers (also written to Out).
	public static string Execute(string commandLine)
	{
		string[] w = commandLine.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string arg = w.Length > 1 ? w[1].Trim() : "", answer = "";
		switch (w[0])
		{
			case "wait":
				if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float s)) Engine.Run(s);
				else answer = "wait needs seconds";
				break;
			case "click": answer = Click(arg); break;
			case "key":
				if (Enum.TryParse(arg, true, out KeyCode key)) { Engine.PressKey(key); Engine.Step(); }
				else answer = "no key " + arg;
				break;
			case "focus":
				if (arg == "off" || arg == "on") Engine.SetPaused(arg == "off");
				else answer = "focus off or focus on";
				break;
			case "show": answer = string.Join(Environment.NewLine, Show()); break;
			case "quit": break;
			case "remote":
				// What the remote settings server sends: KEY=VALUE pairs, then the game hears they were fetched.
				foreach (string kv in arg.Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					string[] p = kv.Split('=', 2);
					RemoteSettings.Set(p[0], p.Length < 2 ? null : bool.TryParse(p[1], out bool b) ? b : p[1]);
				}
				RemoteSettings.ForceUpdate();
				break;
			default: answer = Usage; break;
		}
		PrintExceptions();
		if (answer.Length > 0) Out.WriteLine(answer);
		return answer;
	}

	// What a tap does, as Unity's event system does: it reaches the active, interactable button (or toggle) of
	// that name only when nothing drawn after it covers it.
	static string Click(string name)
	{
		Selectable s = Tappable(null).FirstOrDefault(b => b.name == name && (b is Button || b is Toggle));
		if (s == null) return "no active button " + name;
		// As Unity's event system does, an exception in a handler is logged and play goes on.
		try { if (s is Button b) b.onClick.Invoke(); else ((Toggle)s).isOn = !((Toggle)s).isOn; }
		catch (Exception e) { Debug.LogException(e); }
		return "";
	}

	// The texts on screen, top of the hierarchy first, one a line, then the buttons that can be tapped.
	public static List<string> Show()
	{
		var lines = new List<string>();
		List<Selectable> buttons = Tappable(lines);
		lines.Add("[buttons] " + string.Join(" ", buttons.Select(b => b.name)));
		return lines;
	}

	// The selectables a tap can reach, in drawing order; the texts on screen go to lines.
	static List<Selectable> Tappable(List<string> lines)
	{
		var buttons = new List<Selectable>();
		foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
			Walk(root.transform, lines, buttons);
		return buttons;
	}

	static void Walk(Transform t, List<string> lines, List<Selectable> buttons)
	{
		if (!t.gameObject.activeInHierarchy) return;
		foreach (Component c in t.GetComponents<Component>())
		{
			string text = c is Text x ? x.text : c is TMP_Text m ? m.text : null;
			if (lines != null && !string.IsNullOrWhiteSpace(text)) lines.Add(text.Replace("\r", "").Replace("\n", " / "));
			// A graphic over the whole screen takes the taps for everything drawn before it.
			if (c is Graphic g && Covers(g.rectTransform)) buttons.Clear();
			if (c is Selectable s && s.IsInteractable()) buttons.Add(s);
		}
		// A scroll snap shows only its current page.
		ScrollSnapBase snap = t.GetComponent<ScrollSnapBase>();
		for (int i = 0; i < t.childCount; i++)
		{
			GameObject child = t.GetChild(i).gameObject;
			if (snap == null || snap.ChildObjects == null || !snap.ChildObjects.Contains(child) || snap.ChildObjects[snap.CurrentPage] == child)
				Walk(child.transform, lines, buttons);
		}
	}

	// Stretched over its parent, and so on up to the canvas.
	static bool Covers(Transform t) => t.GetComponent<Canvas>() != null
		|| t is RectTransform r && r.anchorMin == Vector2.zero && r.anchorMax == Vector2.one && Covers(r.parent);

	public static int Main(string[] args)
	{
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cricket-host");
		int scene = 0;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (args[i] == "--scene" && i + 1 < args.Length && int.TryParse(args[i + 1], out scene)) i++;
			else if (args[i] == "--market" && i + 1 < args.Length && Enum.TryParse(args[i + 1], out Scene0.Marketplace)) i++;
			else { Console.Error.WriteLine(Usage); return 2; }
		}
		Setup(data, scene);
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit") Execute(line);
		return 0;
	}
}
