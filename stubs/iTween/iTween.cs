// Replacement for the iTween tween library, written from the calls the game's scripts make: each
// static call adds a tween component to its target that moves, scales, rotates, colours or shakes it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutSine, easeOutSine, easeOutCirc, easeOutBounce }
	public enum LoopType { none, loop, pingPong }

	string kind, method;
	Hashtable args;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool running;
	float[] from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", "to", args);
	public static void MoveBy(GameObject target, Hashtable args) => Launch(target, "move", "by", args);
	public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, "scale", "to", args);
	public static void ScaleBy(GameObject target, Hashtable args) => Launch(target, "scale", "by", args);
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", "to", args);
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, "rotate", "by", args);
	public static void RotateFrom(GameObject target, Hashtable args) => Launch(target, "rotate", "from", args);
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "color", "to", args);
	public static void FadeFrom(GameObject target, Hashtable args) => Launch(target, "color", "from", args);
	public static void ColorTo(GameObject target, Hashtable args) => Launch(target, "color", "to", args);
	public static void ShakePosition(GameObject target, Hashtable args) => Launch(target, "shake", "by", args);

	/// <summary>Without a delay the tween starts at once; with time 0 it also ends at once.</summary>
	static void Launch(GameObject target, string kind, string method, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.method = method;
		tween.args = args;
		tween.time = Number(args, "time", 1f);
		tween.delay = Number(args, "delay", 0f);
		// An ease given as a string name is ignored here and becomes linear. iTween itself accepts
		// names too, and its default ease is easeOutExpo, not linear.
		tween.ease = args["easetype"] is EaseType ease ? ease : EaseType.linear;
		// A loop type given as a string is likewise ignored here and becomes none, while iTween
		// accepts the string.
		tween.loop = args["looptype"] is LoopType loop ? loop : LoopType.none;
		if (tween.delay <= 0f)
			tween.Begin();
	}

	static float Number(Hashtable args, string key, float missing)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : missing;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (!running)
		{
			if (elapsed < delay)
				return;
			elapsed -= delay;
			Begin();
			if (!running)
				return;
		}
		if (elapsed >= time)
		{
			if (loop == LoopType.none)
			{
				Apply(1f);
				Stop();
				return;
			}
			elapsed -= time;
			if (loop == LoopType.pingPong)
				(from, to) = (to, from);
		}
		Apply(elapsed / time);
	}

	/// <summary>Reads the start values; a running tween of the same kind and method with the same
	/// arguments drops this one, with others this one takes over.</summary>
	void Begin()
	{
		foreach (iTween other in Others())
		{
			if (SameArgs(other.args))
			{
				Stop();
				return;
			}
			other.Stop();
		}
		running = true;
		float[] current = Read();
		from = (float[])current.Clone();
		to = (float[])current.Clone();
		string[] keys = kind == "color" ? new[] { "r", "g", "b", "a" } : new[] { "x", "y", "z" };
		if (args["color"] is Color color)
			to = new[] { color.r, color.g, color.b, color.a };
		for (int i = 0; i < keys.Length; i++)
		{
			if (!args.ContainsKey(keys[i]))
				continue;
			float value = Convert.ToSingle(args[keys[i]]);
			if (method == "from")
				from[i] = value;
			else if (method == "to")
				to[i] = value;
			else if (kind == "scale")
				to[i] = current[i] * value;
			else if (kind == "rotate")
				to[i] = current[i] + value * 360f;
			else
				to[i] = current[i] + value;
		}
		if (args.ContainsKey("speed"))
		{
			float distance = 0f;
			for (int i = 0; i < 3; i++)
				distance += (to[i] - from[i]) * (to[i] - from[i]);
			time = (float)Math.Sqrt(distance) / Number(args, "speed", 1f);
		}
		if (time <= 0f)
		{
			Apply(1f);
			Stop();
			return;
		}
		Apply(0f);
	}

	List<iTween> Others()
	{
		return gameObject.GetComponents<iTween>().FindAll(other => other != this && other.running && other.kind == kind && other.method == method);
	}

	bool SameArgs(Hashtable other)
	{
		if (other.Count != args.Count)
			return false;
		foreach (DictionaryEntry entry in args)
			if (!other.ContainsKey(entry.Key) || !Equals(other[entry.Key], entry.Value))
				return false;
		return true;
	}

	void Stop()
	{
		running = false;
		enabled = false;
		Destroy(this);
	}

	/// <summary>Sets the value at t (0 to 1) of the way; at 1 exactly the end value.</summary>
	void Apply(float t)
	{
		float[] value = new float[from.Length];
		for (int i = 0; i < value.Length; i++)
			if (kind == "shake")
				value[i] = from[i] + (t >= 1f ? 0f : UnityEngine.Random.Range(-1f, 1f) * (to[i] - from[i]) * (1f - t));
			else
				value[i] = t >= 1f ? to[i] : from[i] + (to[i] - from[i]) * Ease(t);
		Write(value);
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeInOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeOutCirc: return (float)Math.Sqrt(1f - (t - 1f) * (t - 1f));
			case EaseType.easeOutBounce:
				if (t < 1f / 2.75f)
					return 7.5625f * t * t;
				if (t < 2f / 2.75f)
					return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
				if (t < 2.5f / 2.75f)
					return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
				return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
			default: return t;
		}
	}

	float[] Read()
	{
		switch (kind)
		{
			case "scale": return Floats(transform.localScale);
			case "rotate": return Floats(transform.localEulerAngles);
			case "color":
				List<Renderer> renderers = Renderers(gameObject, new List<Renderer>());
				Color c = renderers.Count > 0 ? renderers[0].material.color : Color.white;
				return new[] { c.r, c.g, c.b, c.a };
			default: return Floats(transform.position);
		}
	}

	void Write(float[] value)
	{
		Vector3 v = new Vector3(value[0], value[1], value[2]);
		switch (kind)
		{
			case "scale": transform.localScale = v; break;
			case "rotate": transform.localEulerAngles = v; break;
			case "color":
				foreach (Renderer r in Renderers(gameObject, new List<Renderer>()))
					r.material.color = new Color(value[0], value[1], value[2], value[3]);
				break;
			default: transform.position = v; break;
		}
	}

	static float[] Floats(Vector3 v) => new[] { v.x, v.y, v.z };

	static List<Renderer> Renderers(GameObject go, List<Renderer> found)
	{
		Renderer renderer = go.GetComponent<Renderer>();
		if (renderer != null)
			found.Add(renderer);
		for (int i = 0; i < go.transform.childCount; i++)
			Renderers(go.transform.GetChild(i).gameObject, found);
		return found;
	}
}
