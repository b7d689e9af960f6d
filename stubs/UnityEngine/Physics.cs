// Stand-in for the Unity engine's 2D physics, animation and sprites (Collider2D, Rigidbody2D,
// BoxCollider, Animator, SpriteRenderer). Colliders are circles; a body that is not kinematic
// moves by its velocity under gravity; an Animator keeps its parameters and plays the clips that
// the scene gives it as a length and a message sent at the end (an animation event).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Behaviour
	{
		public float radius = 0.5f;
	}

	/// <summary>The input area that NGUI touches.</summary>
	public class BoxCollider : Behaviour
	{
	}

	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;
		public float angularVelocity;
		Vector2 force;
		float torque;

		public void AddForce (Vector2 force_)
		{
			force = force + force_;
		}

		public void AddTorque (float torque_)
		{
			torque += torque_;
		}

		internal void Move (float dt)
		{
			if (isKinematic) {
				return;
			}
			velocity = velocity + (force + new Vector2 (0, Physics2D.gravity)) * dt;
			angularVelocity += torque * Mathf.Rad2Deg * dt;
			force = Vector2.zero;
			torque = 0;
			transform.position = transform.position + (Vector3)velocity * dt;
			transform.localEulerAngles = transform.localEulerAngles + new Vector3 (0, 0, angularVelocity * dt);
		}
	}

	public static class Physics2D
	{
		public const float gravity = -9.81f;
		static readonly HashSet<Tuple<Collider2D, Collider2D>> touching = new HashSet<Tuple<Collider2D, Collider2D>> ();

		internal static void Clear ()
		{
			touching.Clear ();
		}

		/// <summary>Moves the bodies, then sends OnTriggerEnter2D to both objects of each pair
		/// that begins to overlap, where at least one has a Rigidbody2D.</summary>
		internal static void Tick (float dt)
		{
			List<Component> live = Engine.ActiveComponents ();
			foreach (Rigidbody2D body in live.OfType<Rigidbody2D> ()) {
				body.Move (dt);
			}
			List<Collider2D> colliders = live.OfType<Collider2D> ().Where (c => c.enabled).ToList ();
			HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i];
					Collider2D b = colliders [j];
					if (a.gameObject != b.gameObject && (a.rigidbody2D || b.rigidbody2D) && Vector3.Distance (a.transform.position, b.transform.position) <= Radius (a) + Radius (b)) {
						now.Add (Tuple.Create (a, b));
					}
				}
			}
			foreach (Tuple<Collider2D, Collider2D> pair in now.Where (p => !touching.Contains (p)).ToList ()) {
				pair.Item1.SendMessage ("OnTriggerEnter2D", pair.Item2);
				pair.Item2.SendMessage ("OnTriggerEnter2D", pair.Item1);
			}
			touching.Clear ();
			touching.UnionWith (now);
		}

		static float Radius (Collider2D c)
		{
			return c.radius * Math.Abs (c.transform.lossyScale.x);
		}
	}

	public class SpriteRenderer : Component
	{
		public bool enabled = true;
		public Color color = Color.white;
	}

	public class Animator : Behaviour
	{
		class Clip
		{
			public Animator animator;
			public string parameter;
			public object value;
			public float length;
			public string message;
			public double endsAt;
		}

		static readonly List<Clip> playing = new List<Clip> ();
		readonly Dictionary<string, object> parameters = new Dictionary<string, object> ();
		readonly List<Clip> clips = new List<Clip> ();

		/// <summary>The scene's clip: when parameter takes value, a clip of length seconds plays and
		/// sends message to this object at its end.</summary>
		public void AddClip (string parameter, object value, float length, string message)
		{
			clips.Add (new Clip { animator = this, parameter = parameter, value = value, length = length, message = message });
		}

		public void SetInteger (string name, int value)
		{
			Set (name, value);
		}

		public void SetBool (string name, bool value)
		{
			Set (name, value);
		}

		public int GetInteger (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) ? (int)value : 0;
		}

		public bool GetBool (string name)
		{
			object value;
			return parameters.TryGetValue (name, out value) && (bool)value;
		}

		void Set (string name, object value)
		{
			object old;
			if (parameters.TryGetValue (name, out old) && old.Equals (value)) {
				return;
			}
			parameters [name] = value;
			playing.RemoveAll (c => c.animator == this && c.parameter == name);
			foreach (Clip clip in clips.Where (c => c.parameter == name && c.value.Equals (value))) {
				playing.Add (new Clip { animator = this, parameter = name, message = clip.message, endsAt = Engine.time + clip.length });
			}
		}

		internal static void Clear ()
		{
			playing.Clear ();
		}

		internal static void Tick (double now)
		{
			foreach (Clip clip in playing.Where (c => c.endsAt <= now + 1e-6).ToList ()) {
				playing.Remove (clip);
				if (clip.animator) {
					clip.animator.SendMessage (clip.message);
				}
			}
		}
	}
}
