// Replacement for the iTween tween library: only what the game's scripts call. Each tween is a
// component on its object, so that it ends with its scene; after "delay" it blends the value
// evenly to its target over "time" seconds, whatever the easetype, and ends exactly on it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { spring, linear }

	Hashtable args;
	string kind;
	Vector3 from;
	float elapsed;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Moves transform.position's "x" and "y", in viewport units for a GUITexture.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Add(target, args, "move");
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Add(target, args, "scale");
	}

	/// <summary>
	/// Takes the GUITexture's alpha to "alpha".
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Add(target, args, "fade");
	}

	static void Add(GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.kind = kind;
	}

	float Arg(string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Value
	{
		get { return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3(guiTexture.alpha, 0, 0); }
		set
		{
			if (kind == "move") transform.position = value;
			else if (kind == "scale") transform.localScale = value;
			else guiTexture.alpha = value.x;
		}
	}

	void Update()
	{
		if (args == null)
			return;
		elapsed += Time.deltaTime;
		float delay = Arg("delay", 0);
		if (elapsed < delay)
			return;
		if (!running)
			from = Value;
		running = true;
		float t = Math.Min(1, (elapsed - delay) / Arg("time", 1));
		Vector3 to = kind == "fade" ? new Vector3(Arg("alpha", from.x), 0, 0) : new Vector3(Arg("x", from.x), Arg("y", from.y), from.z);
		Value = t >= 1 ? to : new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z);
		if (t >= 1)
			args = null;
	}
}
