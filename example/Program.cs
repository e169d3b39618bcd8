// The host's part that Unity plays on a phone: it starts the game at the Preload scene, then runs
// frames for the commands typed on standard input, one a line, until end of input or Quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	/// <summary>
	/// Printed at start and again for any command word that Do does not know.
	/// </summary>
	public const string Help = "commands: click NAME | key escape | tilt X | axis NAME VALUE | wait SECONDS | load SCENE | show";

	static void Main()
	{
		Console.WriteLine(Help);
		Start();
		string line;
		// quitRequested is checked before each read, so a quit raised during a command ends the
		// loop without taking another line; end of input gives null and also ends it.
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
			Do(line);
		Console.WriteLine("== quit");
	}

	public static void Start()
	{
		// Builders must be registered before Engine.Load looks the scene up by name, and the Frame
		// after loading runs the first frame so that the Preload scripts have started before any
		// command.
		Scenes.Register();
		Engine.Load("Preload");
		Frame();
	}

	/// <summary>Carries out one command line.</summary>
	public static void Do(string line)
	{
		// At most two parts, the command word and the rest: "axis Horizontal 0.5" gives "axis" and
		// "Horizontal 0.5". A blank line gives one empty word, which the empty case ignores.
		var words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
			case "click":
				Click(arg);
				break;
			case "key":
				// Any key name other than escape sets None, and one frame then runs so that
				// scripts can read the key.
				Input.keyDown = arg == "escape" ? KeyCode.Escape : KeyCode.None;
				Frame();
				break;
			case "tilt":
				// tilt and axis only set input and run no frame, so their value is read by a later
				// command that runs frames, such as wait.
				Input.acceleration = new Vector3(Number(arg), 0, 0);
				break;
			case "axis":
				var parts = arg.Split(' ');
				Input.axes[parts[0]] = Number(parts[1]);
				break;
			case "wait":
				// The frame count is the seconds divided by the fixed 1/30 s frame time, rounded:
				// wait 1 runs 30 frames, wait 2 runs 60, and wait 0.01 runs none. A quit stops the
				// loop early.
				for (int i = 0; i < Math.Round(Number(arg) / Engine.FrameTime) && !Engine.quitRequested; i++)
					Frame();
				break;
			case "load":
				Engine.Load(arg);
				Frame();
				break;
			case "show":
				Show();
				break;
			case "":
				break;
			default:
				Console.WriteLine(Help);
				break;
		}
	}

	static float Number(string text)
	{
		// Invariant culture, so "0.5" parses the same under every system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	/// <summary>One frame, and one more after each scene change so that the new scene has started.</summary>
	static void Frame()
	{
		// Step is true when the frame ended by loading a scene, so the loop also runs the new
		// scene's first frame, and keeps going through chained scene changes.
		while (Engine.Step() && !Engine.quitRequested)
		{
		}
	}

	static bool OnScreen(GameObject o)
	{
		var p = o.transform.position;
		// Only x and y are checked, as screen fractions from 0 to 1 inclusive. z is ignored, so
		// the select-menu car at (0, 0, 10) counts as on screen, while a wall at x -10 does not.
		return o.activeInHierarchy && p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1;
	}

	/// <summary>A press at the centre of an on-screen GUITexture of that name, else that button's message.</summary>
	static void Click(string name)
	{
		// Both lookups use the same case-sensitive name, and a texture wins over a button: in the
		// main menu, "click play" presses the play texture, while "click Play" sends
		// PlayBtnClicked. Disabled textures are skipped, but buttons are not checked for being
		// enabled.
		var texture = Engine.Objects.Where(o => o.name == name && OnScreen(o))
			.Select(o => o.GetComponent<GUITexture>()).FirstOrDefault(t => t != null && t.enabled);
		var button = Engine.Objects.Where(o => o.name == name && OnScreen(o))
			.Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
		if (texture != null)
		{
			// The press goes to the centre of the texture's screen rect, and the Frame below lets
			// scripts see mouseDown.
			var r = texture.GetScreenRect();
			Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2);
			Input.mouseDown = true;
		}
		else if (button != null)
			button.target.SendMessage(button.message);
		else
		{
			Console.WriteLine("nothing named " + name + " to click here");
			// A missed click returns before Frame, so no frame runs.
			return;
		}
		Frame();
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture)
			+ (Screen.sleepTimeout == SleepTimeout.NeverSleep ? ", the screen never sleeps" : ""));
		// Built once because the list is walked by the loop and by three summaries below.
		var active = Engine.Objects.Where(o => o.activeInHierarchy).ToList();
		foreach (var o in active)
		{
			var texture = o.GetComponent<GUITexture>();
			// GUITexture and GUIText lines need the object to be on screen, while uGUI Text and
			// Image are listed wherever they stand, and an Image is listed even when hidden.
			if (texture != null && texture.enabled && OnScreen(o))
				Console.WriteLine("  texture " + o.name + ": " + (texture.texture ? texture.texture.name : "none"));
			var label = o.GetComponent<GUIText>();
			if (label != null && label.enabled && OnScreen(o))
				Console.WriteLine("  text " + o.name + ": \"" + label.text + "\"");
			var text = o.GetComponent<Text>();
			if (text != null && text.enabled)
				Console.WriteLine("  ui text " + o.name + ": \"" + text.text + "\"");
			var image = o.GetComponent<Image>();
			if (image != null)
				Console.WriteLine("  ui image " + o.name + ": " + (image.enabled ? "shown" : "hidden"));
			var renderer = o.GetComponent<Renderer>();
			if (renderer != null && renderer.material.mainTexture)
				Console.WriteLine("  " + o.name + " wears " + renderer.material.mainTexture.name);
			var audio = o.GetComponent<AudioSource>();
			if (audio != null && audio.oneShots > 0)
				Console.WriteLine("  " + o.name + " has played " + audio.oneShots + " one-shot sounds");
			if (o.tag == "Player" || o.tag == "Enemy")
				Console.WriteLine("  " + o.name + " at " + o.transform.position);
		}
		Console.WriteLine("  buttons: " + string.Join(", ", active.Where(o => o.GetComponent<Button>() != null && OnScreen(o)).Select(o => o.name)));
		Console.WriteLine("  playing: " + string.Join(", ", active.Select(o => o.GetComponent<AudioSource>())
			.Where(a => a != null && a.enabled && a.isPlaying).Select(a => a.clip.name)));
		// Only root objects are listed, grouped by name with a count for repeats: the two GamePlay
		// walls show as "Wall x2".
		Console.WriteLine("  objects: " + string.Join(", ", active.Where(o => o.transform.parent == null).GroupBy(o => o.name)
			.Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key)));
	}
}
