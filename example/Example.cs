// The start: does Unity's part for the game's screens and no more. It builds each scene's objects
// as the editor would, opens a scene, feeds taps from standard input and shows the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// For each scene that the scripts load: how its screen's script is added, and the objects that
	/// the scripts find by name. The riding's scenes are not here.
	/// </summary>
	static readonly Dictionary<string, (Func<GameObject, MonoBehaviour> add, string[] named)> scenes = new(StringComparer.OrdinalIgnoreCase)
	{
		["menu"] = (o => o.AddComponent<menuScript>(), ["dummy"]),
		["LevelSelection"] = (o => o.AddComponent<LevelSelection>(), ["dummy", "coinstext", "avb", "plus_btn"]),
		["SettingsPage"] = (o => o.AddComponent<SettingsPage>(), ["bg"]),
		["Store"] = (o => { new GameObject("DaldaLorInApps").AddComponent<DaldaLorInApps>(); return o.AddComponent<JStore>(); }, []),
		["BikeSelection"] = (o => o.AddComponent<BikeSelection1>(), ["left", "right"]),
		["LevelComplete"] = (o => o.AddComponent<LevelComplete>(), ["bg", "distancetxt", "moneytxt"]),
	};

	/// <summary>
	/// Opens a scene on a 1280x720 screen; its scripts start on the next frame.
	/// </summary>
	public static void Open(string scene)
	{
		Screen.width = 1280;
		Screen.height = 720;
		Engine.buildScene = Build;
		Engine.Load(scene);
	}

	static void Build(string scene)
	{
		if (!scenes.TryGetValue(scene, out var parts))
		{
			Debug.Log(scene + " belongs to the riding: it has no scripts here");
			return;
		}
		GameObject screen = new GameObject(scene);
		for (int i = 0; i < parts.named.Length; i++)
		{
			string name = parts.named[i];
			if (name == "dummy")
				screen.transform.parent = new GameObject(name).transform;
			else if (name.EndsWith("txt") || name.EndsWith("text"))
				new GameObject(name).AddComponent<GUIText>();
			else
				Button(name, null, (i + 0.5f) / parts.named.Length, 0.85f);
		}
		screen.AddComponent<AudioSource>();
		MonoBehaviour script = parts.add(screen);
		// What the inspector sets. Buttons stand apart in a row, each its size on the 800x480 design.
		FieldInfo[] fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance);
		int buttons = Array.FindAll(fields, f => f.FieldType == typeof(GUITexture)).Length, b = 0;
		foreach (FieldInfo field in fields)
		{
			if (field.FieldType == typeof(GUITexture))
				field.SetValue(script, Button(field.Name, screen.transform, (b++ + 0.5f) / buttons, 0.5f));
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Child(field.Name, screen.transform));
			else if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			else if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.Name == "ScreenWidth" || field.Name == "ScreenHeight")
				field.SetValue(script, field.Name == "ScreenWidth" ? 800f : 480f);
		}
	}

	static GameObject Child(string name, Transform parent)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}

	static GUITexture Button(string name, Transform parent, float x, float y)
	{
		GameObject button = Child(name, parent);
		button.transform.position = new Vector3(x, y, 0);
		GUITexture gui = button.AddComponent<GUITexture>();
		gui.texture = new Texture { name = name };
		gui.pixelInset = new Rect(-16, -16, 32, 32);
		return gui;
	}

	static void Look()
	{
		foreach (GameObject o in Engine.objects)
		{
			if (o.guiTexture != null)
			{
				Rect r = o.guiTexture.GetScreenRect();
				Console.WriteLine($"{o.name}: {o.guiTexture.texture?.name} at {r.x:0},{r.y:0} size {r.width:0}x{r.height:0}");
			}
			if (o.guiText != null)
				Console.WriteLine($"{o.name}: \"{o.guiText.text}\" size {o.guiText.fontSize}");
		}
	}

	/// <summary>
	/// Arguments: the scene to open (menu when none), and for LevelComplete the distance and money
	/// that the ride hands on. Input lines: tap X Y, wait S, look.
	/// </summary>
	public static void Main(string[] args)
	{
		if (args.Length > 2)
		{
			cameraswitch.distance = int.Parse(args[1]);
			loadatate.Moneyindex = int.Parse(args[2]);
		}
		Open(args.Length > 0 ? args[0] : "menu");
		Func<string, float> number = s => float.Parse(s, CultureInfo.InvariantCulture);
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 3 && words[0] == "tap")
				Engine.Tap(number(words[1]), number(words[2]));
			else if (words.Length == 2 && words[0] == "wait")
				Engine.Run(number(words[1]));
			else if (words.Length == 1 && words[0] == "look")
				Look();
		}
	}
}
