// Stand-in for the iTween plug-in: ScaleTo, MoveTo (a world position) and MoveBy (a local
// offset) with time, delay, easetype and oncomplete, keys in any case. Engine runs the tweens
// each frame and sends oncomplete to the target at the end.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
	public enum EaseType
	{
		linear,
		easeInCubic,
		easeOutQuad
	}

	class Tween
	{
		public GameObject target;
		public string kind;
		public Hashtable args;
		public float elapsed;
		public bool started;
		public Vector3 from;
		public float done;
	}

	static readonly List<Tween> tweens = new List<Tween> ();

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash [args [i].ToString ().ToLowerInvariant ()] = args [i + 1];
		}
		return hash;
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		tweens.Add (new Tween { target = target, kind = "scale", args = args });
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		tweens.Add (new Tween { target = target, kind = "position", args = args });
	}

	public static void MoveBy (GameObject target, Hashtable args)
	{
		tweens.Add (new Tween { target = target, kind = "by", args = args });
	}

	internal static void Clear ()
	{
		tweens.Clear ();
	}

	static float Get (Hashtable args, string key)
	{
		return args.ContainsKey (key) ? System.Convert.ToSingle (args [key]) : 0;
	}

	static float Ease (Hashtable args, float p)
	{
		// With no easetype this stub eases linearly, while iTween's own default is easeOutExpo.
		switch (args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear) {
		case EaseType.easeInCubic:
			return p * p * p;
		case EaseType.easeOutQuad:
			return 1 - (1 - p) * (1 - p);
		default:
			return p;
		}
	}

	internal static void Tick (float dt)
	{
		foreach (Tween tween in tweens.ToArray ()) {
			if (!tween.target) {
				tweens.Remove (tween);
				continue;
			}
			tween.elapsed += dt;
			float delay = Get (tween.args, "delay");
			if (tween.elapsed + 1e-5f < delay) {
				continue;
			}
			Transform transform = tween.target.transform;
			if (!tween.started) {
				tween.started = true;
				tween.from = tween.kind == "scale" ? transform.localScale : transform.position;
			}
			float time = Get (tween.args, "time");
			// A missing time counts as 0 here and ends the tween on its first frame, while
			// iTween's default time is one second.
			float p = time <= 0 ? 1 : Mathf.Min (1, (tween.elapsed - delay) / time);
			float e = Ease (tween.args, p);
			if (tween.kind == "by") {
				transform.localPosition = transform.localPosition + new Vector3 (Get (tween.args, "x"), Get (tween.args, "y"), 0) * (e - tween.done);
				tween.done = e;
			} else {
				Vector3 to = (Vector3)tween.args [tween.kind];
				Vector3 value = tween.from + (to - tween.from) * e;
				if (tween.kind == "scale") {
					transform.localScale = value;
				} else {
					transform.position = value;
				}
			}
			if (p >= 1 - 1e-5f) {
				tweens.Remove (tween);
				if (tween.args.ContainsKey ("oncomplete")) {
					tween.target.SendMessage ((string)tween.args ["oncomplete"]);
				}
			}
		}
	}
}
