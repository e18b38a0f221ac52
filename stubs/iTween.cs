// Stand-in for the iTween tweening library: Hash, ScaleTo and MoveFrom, tweened frame by frame.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	Vector3 from, to;
	float time, elapsed;
	bool scale;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Vector3 s = target.transform.localScale;
		Launch(target, args, true, s, new Vector3(Get(args, "x", s.x), Get(args, "y", s.y), Get(args, "z", s.z)));
	}

	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 p = target.transform.position;
		Launch(target, args, false, new Vector3(Get(args, "x", p.x), Get(args, "y", p.y), Get(args, "z", p.z)), p);
	}

	static void Launch(GameObject target, Hashtable args, bool scale, Vector3 from, Vector3 to)
	{
		var tween = target.AddComponent<iTween>();
		tween.scale = scale;
		tween.from = from;
		tween.to = to;
		tween.time = Get(args, "time", 1f);
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		tween.Apply(0f);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		Apply(elapsed / time);
		if (elapsed < time)
			return;
		elapsed = 0f;
		if (loop == LoopType.none)
			Destroy(this);
		else if (loop == LoopType.pingPong)
			(from, to) = (to, from);
	}

	void Apply(float t)
	{
		// The tween is linear, and keys such as easetype and delay are ignored, whereas iTween
		// eases with easeOutExpo by default.
		Vector3 value = Vector3.Lerp(from, to, t);
		if (scale)
			transform.localScale = value;
		else
			transform.position = value;
	}
}
