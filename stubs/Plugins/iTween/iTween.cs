// Stand-in for iTween (Bob Berkebile's tweening script): MoveTo, RotateAdd and ScaleFrom add an iTween behaviour to
// the target that changes its position, rotation or scale over the given time (or at the given speed) one step each
// frame, eased as asked, sending onupdate each step and oncomplete at the end to their targets with SendMessage.
// A new tween of the same kind on an object replaces the one running there.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeInSine, easeOutCubic }

	string kind;
	Hashtable args;
	Vector3[] points;
	float time, waited, elapsed;
	bool isLocal, started, stopped;
	/// <summary>
	/// Without an easetype the tween here runs linear; iTween's own default ease is easeOutExpo.
	/// </summary>
	EaseType ease = EaseType.linear;

	public static Hashtable Hash(params object[] args)
	{
		var table = new Hashtable();
		// An odd last argument is dropped here; iTween's Hash logs an error and returns null
		// instead.
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, "rotate", args); }

	// Sets the scale at once to the given one, then tweens it back to where it was.
	public static void ScaleFrom(GameObject target, Vector3 amount, float time)
	{
		if (target == null) return;
		Vector3 was = target.transform.localScale;
		target.transform.localScale = amount;
		Launch(target, "scale", Hash("to", was, "time", time));
	}

	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween t in target.GetComponents<iTween>()) t.Halt();
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		if (target == null) return;
		foreach (iTween old in target.GetComponents<iTween>()) if (old.kind == kind) old.Halt();
		iTween t = target.AddComponent<iTween>();
		t.kind = kind;
		t.args = new Hashtable();
		foreach (DictionaryEntry e in args) t.args[e.Key.ToString().ToLowerInvariant()] = e.Value;
	}

	void Halt()
	{
		stopped = true;
		Destroy(this);
	}

	void Update()
	{
		if (stopped) return;
		if (!started)
		{
			waited += Time.deltaTime;
			if (waited < Number("delay", 0f)) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(Ease(p));
		Send("onupdate");
		if (p < 1f) return;
		Send("oncomplete");
		Halt();
	}

	void Begin()
	{
		started = true;
		isLocal = args["islocal"] is bool b && b;
		if (args["easetype"] != null) Enum.TryParse(args["easetype"].ToString(), true, out ease);
		Vector3 current = kind == "move" ? (isLocal ? transform.localPosition : transform.position)
			: kind == "rotate" ? transform.localEulerAngles : transform.localScale;
		if (kind == "move" && args["path"] is Vector3[] path)
		{
			bool fromHere = !(args["movetopath"] is bool m) || m;
			points = new Vector3[path.Length + (fromHere ? 1 : 0)];
			if (fromHere) points[0] = current;
			path.CopyTo(points, fromHere ? 1 : 0);
		}
		else if (kind == "move")
		{
			Vector3 to = args["position"] is Transform tr ? (isLocal ? tr.localPosition : tr.position)
				: args["position"] is Vector3 v ? v : current;
			points = new[] { current, new Vector3(Number("x", to.x), Number("y", to.y), Number("z", to.z)) };
		}
		else if (kind == "rotate")
		{
			Vector3 amount = args["amount"] is Vector3 a ? a : new Vector3(Number("x", 0f), Number("y", 0f), Number("z", 0f));
			points = new[] { current, current + amount };
		}
		else points = new[] { current, (Vector3)args["to"] };
		time = args.ContainsKey("speed") ? Length() / Number("speed", 1f) : Number("time", 1f);
	}

	float Number(string key, float fallback) { return args[key] == null ? fallback : Convert.ToSingle(args[key]); }

	float Length()
	{
		float length = 0f;
		for (int i = 1; i < points.Length; i++) length += Vector3.Distance(points[i - 1], points[i]);
		return length;
	}

	float Ease(float p)
	{
		switch (ease)
		{
			case EaseType.easeInQuad: return p * p;
			case EaseType.easeInSine: return 1f - Mathf.Cos(p * Mathf.PI * 0.5f);
			case EaseType.easeOutCubic: return 1f - (1f - p) * (1f - p) * (1f - p);
			default: return p;
		}
	}

	// The point a fraction f of the way along the points, by distance.
	void Apply(float f)
	{
		Vector3 at = points[points.Length - 1];
		float left = Length() * f;
		for (int i = 1; i < points.Length && f < 1f; i++)
		{
			float step = Vector3.Distance(points[i - 1], points[i]);
			if (left <= step) { at = Vector3.Lerp(points[i - 1], points[i], step > 0f ? left / step : 1f); break; }
			left -= step;
		}
		if (kind == "rotate") transform.localEulerAngles = at;
		else if (kind == "scale") transform.localScale = at;
		else if (isLocal) transform.localPosition = at;
		else transform.position = at;
	}

	void Send(string callback)
	{
		if (!(args[callback] is string method)) return;
		GameObject target = args[callback + "target"] as GameObject ?? gameObject;
		target.SendMessage(method, args[callback + "params"], SendMessageOptions.DontRequireReceiver);
	}
}
