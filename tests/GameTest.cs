using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// AppController's statics and the engine's objects are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game at the loading screen and plays it with the example's commands.</summary>
public abstract class GameTest
{
	/// <summary>The scripts' statics as they start, before any test has played.</summary>
	static readonly (FieldInfo field, object value)[] startingStatics = new[] { typeof(AppController), typeof(GamePlaySound), typeof(MainMenuSound) }
		.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Select(field => (field, field.GetValue(null))).ToArray();

	readonly StringWriter output = new StringWriter();
	readonly Host host;

	protected GameTest()
	{
		foreach (var (field, value) in startingStatics)
			field.SetValue(null, value);
		Screen.width = 720;
		Screen.height = 1280;
		Console.SetOut(output);
		host = new Host();
	}

	/// <summary>Runs the commands and returns the lines printed since the last call.</summary>
	protected string[] Play(params string[] commands)
	{
		foreach (var command in commands)
			host.Run(command);
		var lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	protected string[] Menu() => Play("wait 7.1");

	/// <summary>Taps on the first five fruits of the list, as it stands unscrolled.</summary>
	protected static readonly string[] FirstFive = { "tap 90,150", "tap 250,150", "tap 410,150", "tap 570,150", "tap 690,150" };

	/// <summary>From the loading screen to the fruit list, picking Apple, Banana, Cherry, Grapes and Kiwi.</summary>
	protected string[] Choose()
	{
		Menu();
		Play("tap Play");
		return Play(FirstFive);
	}

	/// <summary>Opens a later screen at once, with the choices made so far.</summary>
	protected string[] Open(int level)
	{
		Application.LoadLevel(level);
		return Play("wait 0.1");
	}

	protected static GameObject Shown(string name) => GameObject.Find(name);

	protected static T Script<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
}
