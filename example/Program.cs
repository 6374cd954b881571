// The start: registers the engine scenes, loads the splash scene and runs frames in real time.
// Each line of standard input drives a device (see Help); the log and each UI text, once it has
// settled, are printed. It ends when the game quits or input ends (then it quits as Unity does).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Printed for any command word that no case matches, including a misspelt one.
	/// </summary>
	const string Help = "commands: press|hold|release <axis or button> [value], key|holdkey|releasekey <KeyCode>, " +
		"click <object>, set <object> <value>, mouse <x> <y>, mousebutton <0|1> <down|up>, overlay, wait <seconds>, texts, help";
	const float FrameTime = 1f / 30f;
	/// <summary>
	/// For each text, its latest string and the clock time it changed; the TextChanged handler
	/// fills it and PrintSettledTexts drains it.
	/// </summary>
	static readonly Dictionary<Text, KeyValuePair<string, float>> changed = new Dictionary<Text, KeyValuePair<string, float>>();
	/// <summary>
	/// The last string printed for each text, so a text that settles back to the same string is not
	/// printed twice.
	/// </summary>
	static readonly Dictionary<Text, string> printed = new Dictionary<Text, string>();
	/// <summary>
	/// Simulated seconds, advanced only by the main loop; waits, settling and real-time pacing are
	/// all measured against it.
	/// </summary>
	static float clock;

	public static int Main(string[] args)
	{
		// With --fast there is no sleeping, but the clock still moves by FrameTime, so waits count
		// frames rather than real seconds.
		bool fast = Array.IndexOf(args, "--fast") >= 0;
		EngineHost.LogWritten += line => Console.WriteLine("[log] " + line);
		EngineHost.TextChanged += t => changed[t] = new KeyValuePair<string, float>(t.text, clock);
		EngineHost.SceneLoaded += name => Console.WriteLine("[scene] " + name);
		Scenes.RegisterAll();
		EngineHost.LoadScene("Splash");

		BlockingCollection<string> lines = new BlockingCollection<string>();
		// ReadLine blocks, so input is read on its own background thread, which does not keep the
		// process alive; CompleteAdding lets the loop see IsCompleted once every line is taken.
		new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch watch = Stopwatch.StartNew();
		float waitUntil = 0f;
		while (true)
		{
			string line;
			// Commands run back to back within one frame until one returns a wait; for example,
			// "wait 0.5" at clock 2.0 holds further lines until the clock reaches 2.5, about 15
			// frames later.
			while (clock >= waitUntil && lines.TryTake(out line))
			{
				float wait = Run(line.Trim());
				if (wait > 0) waitUntil = clock + wait;
			}
			// The program ends only when input has ended and the last wait has passed.
			if (lines.IsCompleted && clock >= waitUntil) break;
			EngineHost.Step(FrameTime);
			clock += FrameTime;
			PrintSettledTexts();
			if (!fast)
			{
				// The milliseconds the simulated clock is ahead of real time; a frame that falls
				// behind is not made up by skipping.
				int ahead = (int)(clock * 1000 - watch.ElapsedMilliseconds);
				if (ahead > 0) Thread.Sleep(ahead);
			}
		}
		EngineHost.Quit();
		return 0;
	}

	/// <summary>A text is printed once it has stayed the same for a moment, so typing shows only its end.</summary>
	static void PrintSettledTexts()
	{
		// Iterates over a copy, because entries are removed from the dictionary inside the loop.
		foreach (KeyValuePair<Text, KeyValuePair<string, float>> c in new List<KeyValuePair<Text, KeyValuePair<string, float>>>(changed))
		{
			if (clock - c.Value.Value < 0.3f) continue;
			changed.Remove(c.Key);
			string last;
			// A text that compares equal to null, or whose settled string was already printed, is
			// dropped without output.
			if (c.Key == null || printed.TryGetValue(c.Key, out last) && last == c.Value.Key) continue;
			printed[c.Key] = c.Value.Key;
			Console.WriteLine("[text] " + EngineHost.PathOf(c.Key.transform) + ": " + c.Value.Key);
		}
	}

	static float Number(string[] w, int i, float fallback)
	{
		float v;
		// A missing or unparsable word gives the fallback; the invariant culture makes "0.5" parse
		// in any locale.
		return w.Length > i && float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : fallback;
	}

	/// <summary>Runs one command; returns the seconds to wait before the next one.</summary>
	static float Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#")) return 0f;
		// The line splits into at most three words, so the third keeps the rest of the line.
		string[] w = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string arg = w.Length > 1 ? w[1] : "";
		switch (w[0])
		{
			case "press": EngineHost.Press(arg, Number(w, 2, 1f), FrameTime); break;
			case "hold": EngineHost.Hold(arg, Number(w, 2, 1f)); break;
			case "release": EngineHost.Release(arg); break;
			case "key": EngineHost.PressKey(Key(arg), FrameTime); break;
			case "holdkey": EngineHost.HoldKey(Key(arg)); break;
			case "releasekey": EngineHost.HoldKey(Key(arg), false); break;
			case "click":
				// Takes everything after the first space, so an object name may contain spaces.
				string name = line.Substring(line.IndexOf(' ') + 1).Trim();
				if (!EngineHost.Click(name)) Console.WriteLine("[host] no button to click: " + name);
				break;
			case "set":
				if (!EngineHost.SetValue(arg, Number(w, 2, 0f))) Console.WriteLine("[host] no slider or toggle: " + arg);
				break;
			case "mouse": EngineHost.SetMousePosition(new Vector3(Number(w, 1, 0f), Number(w, 2, 0f), 0f)); break;
			// The button goes down unless a third word is exactly "up".
			case "mousebutton": EngineHost.HoldMouseButton((int)Number(w, 1, 0f), w.Length < 3 || w[2] != "up"); break;
			case "overlay": Steamworks.SteamClient.OpenOverlay(); break;
			case "wait": return Number(w, 1, 1f);
			case "texts":
				foreach (KeyValuePair<string, string> t in EngineHost.VisibleTexts()) Console.WriteLine("[text] " + t.Key + ": " + t.Value);
				break;
			default: Console.WriteLine("[host] " + Help); break;
		}
		return 0f;
	}

	static KeyCode Key(string name)
	{
		KeyCode k;
		// On a failed parse, k holds the enum's default value, which is still returned.
		if (!Enum.TryParse(name, true, out k)) Console.WriteLine("[host] no key " + name);
		return k;
	}
}
