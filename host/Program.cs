/*
 * Drives the game from typed commands: Main loads saved values, builds the title and runs its
 * first frame, then passes each input line to Run. Run sets Input for the command, steps the
 * engine for its seconds, clears that input, lets a just-loaded scene run once, then prints the
 * scene name and the name and text of every object holding a Text.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start program: does the engine's part, building the scenes and running the frames, and
/// turns the typed commands into the player's input.
/// </summary>
public static class Program
{
	public static void Main()
	{
		PlayerPrefs.Open("prefs.txt");
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	public static void Start()
	{
		Application.version = typeof(Program).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
		Scenes.Register();
		Engine.Start("title");
		Engine.Step();
	}

	public static void Run(string line)
	{
		// Object names contain spaces, so click reads its name from the raw line after "click ";
		// the other commands need an exact word count, and any other line, an empty one too,
		// throws FormatException below.
		string[] words = line.Split(' ');
		float seconds = 0;
		try
		{
			if (words[0] == "wait" && words.Length == 2)
			{
				seconds = float.Parse(words[1]);
			}
			else if (words[0] == "hold" && words.Length == 3)
			{
				seconds = float.Parse(words[2]);
				Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
			}
			else if (words[0] == "touch" && words.Length == 4)
			{
				seconds = float.Parse(words[3]);
				Input.touches = new[] { new Touch { position = new Vector2(float.Parse(words[1]), float.Parse(words[2])) } };
			}
			else if (words[0] == "click")
			{
				// A bare click presses the mouse over no object; an unknown name throws
				// ArgumentException, so that line runs no frame.
				Input.clicked = line == "click" ? null : GameObject.Find(line.Substring(6)) ?? throw new ArgumentException();
				Input.mouseDown = true;
				seconds = Time.deltaTime;
			}
			else if (line == "look")
			{
				Engine.objects.ForEach(Look);
			}
			else
			{
				throw new FormatException();
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("error: cannot do \"" + line + "\"");
			return;
		}
		bool loaded = false;
		// The frame count is the seconds over 0.02, rounded, so wait 1 runs 50 frames and look,
		// with seconds still 0, runs none.
		for (int frame = 0; frame < Math.Round(seconds / Time.deltaTime); frame++)
		{
			loaded = Engine.Step();
		}
		// Input is cleared only after the frames, so a hold or touch lasts exactly the frames of
		// its own command.
		Input.keys.Clear();
		Input.touches = new Touch[0];
		Input.mouseDown = false;
		Input.clicked = null;
		// A scene loaded in the last frame is shown once its first frame has run.
		while (loaded)
		{
			loaded = Engine.Step();
		}
		Console.WriteLine("scene: " + Engine.scene);
		foreach (Text text in Engine.objects.Select(o => o.GetComponent<Text>()).Where(text => text != null))
		{
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		}
	}

	// What a player would perceive of an object.
	static void Look(GameObject o)
	{
		string seen = o.name + " at (" + o.transform.position.x.ToString("F2") + ", " + o.transform.position.y.ToString("F2") + ")";
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer != null)
		{
			seen += renderer is SpriteRenderer ? (renderer.enabled ? ", sprite shown" : ", sprite hidden") : ", offset " + renderer.material.mainTextureOffset.x.ToString("F3");
		}
		Image image = o.GetComponent<Image>();
		if (image != null)
		{
			Color c = image.color;
			seen += (image.enabled ? ", image shown" : ", image hidden") + ", width " + o.GetComponent<RectTransform>().offsetMax.x.ToString("F1")
				+ ", colour (" + c.r + ", " + c.g + ", " + c.b + ", " + c.a + ")";
		}
		AudioSource audio = o.GetComponent<AudioSource>();
		if (audio != null)
		{
			seen += audio.mute ? ", muted" : ", not muted";
		}
		Console.WriteLine(seen);
	}
}
