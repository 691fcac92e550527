// The start: plays the engine's part for the game in a console. It builds the game's screens
// (Scenes), runs frames at 30 a second and turns the commands read from standard input into
// touches; what a player would see and hear comes from the engine stand-in's own lines.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	const float DragStep = 10; // pixels a drag moves each frame

	bool sceneLoaded;
	Vector2 last;

	public static void Main()
	{
		var host = new Host();
		for (string line; (line = Console.ReadLine()) != null; )
			host.Run(line);
	}

	/// <summary>Starts a fresh game at scene 0, the loading screen.</summary>
	public Host()
	{
		Engine.Start(level => { Scenes.Build(level); sceneLoaded = true; });
		ShowLoaded();
	}

	/// <summary>Runs one command: tap P, drag P Q, hold P S, click P, wait S or event NAME METHOD.</summary>
	public void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith('#'))
			return;
		try
		{
			switch (words[0])
			{
				case "tap":
					Touch(TouchPhase.Began, Point(words[1]));
					Touch(TouchPhase.Ended, last);
					break;
				case "drag":
					Vector2 from = Point(words[1]), to = Point(words[2]);
					int steps = (int)Math.Ceiling(Math.Max(Math.Abs(to.x - from.x), Math.Abs(to.y - from.y)) / DragStep);
					Touch(TouchPhase.Began, from);
					for (int i = 1; i <= steps; i++)
						Touch(TouchPhase.Moved, new Vector2(from.x + (to.x - from.x) * i / steps, from.y + (to.y - from.y) * i / steps));
					Touch(TouchPhase.Ended, to);
					break;
				case "hold":
					Touch(TouchPhase.Began, Point(words[1]));
					for (int i = Frames(words[2]); i > 1; i--)
						Touch(TouchPhase.Stationary, last);
					Touch(TouchPhase.Ended, last);
					break;
				case "click":
					Input.mousePosition = Point(words[1]);
					Input.mouseDown = true;
					Frame();
					Input.mouseDown = false;
					Frame();
					break;
				case "wait":
					for (int i = Frames(words[1]); i > 0; i--)
						Frame();
					break;
				case "event":
					Find(words[1]).SendMessage(words[2]);
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception)
		{
			Console.WriteLine("cannot do: " + line);
		}
	}

	void Touch(TouchPhase phase, Vector2 p)
	{
		if (phase == TouchPhase.Began)
			last = p;
		Input.touches = new[] { new Touch { phase = phase, position = p, deltaPosition = new Vector2(p.x - last.x, p.y - last.y), deltaTime = Time.deltaTime } };
		last = p;
		Frame();
		Input.touches = new Touch[0];
		if (phase == TouchPhase.Ended)
			Frame(); // the frame after the release, with no touch
	}

	void Frame()
	{
		Engine.Frame();
		if (sceneLoaded)
			ShowLoaded();
	}

	/// <summary>Runs the new scene's first frame, with no touch, then lists where to touch: each
	/// active object that has a collider.</summary>
	void ShowLoaded()
	{
		sceneLoaded = false;
		Input.touches = new Touch[0];
		Engine.Frame();
		foreach (var o in Engine.objects.Where(o => o.activeSelf && o.collider2D != null))
		{
			var p = Camera.main.WorldToScreenPoint(o.transform.position);
			Console.WriteLine($"  {o.name} at {p.x:0},{p.y:0}");
		}
	}

	static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) * 30);

	/// <summary>X,Y in screen pixels, or the centre of the object on screen of that name.</summary>
	static Vector2 Point(string p)
	{
		var xy = p.Split(',');
		if (xy.Length == 2)
			return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		return Camera.main.WorldToScreenPoint(Find(p).transform.position);
	}

	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException(name);
}
