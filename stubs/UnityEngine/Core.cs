// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): only the members that the game and its host call. There is no
// renderer: objects live in the scene list that Engine runs frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// As in Unity, a destroyed object compares equal to null and converts to false.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }

		public static implicit operator bool (Object o) { return o != null; }

		public override bool Equals (object o) { return this == o as Object; }

		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Runs a registered prefab's builder; the new objects wake at once.</summary>
		public static Object Instantiate (Object original)
		{
			GameObject prefab = original as GameObject;
			// This stub calls the stored builder instead of copying, so only registered prefabs
			// can be made. Unity clones any object.
			if (prefab == null || prefab.build == null) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			GameObject made = prefab.build ();
			Engine.Awaken ();
			return made;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object o)
		{
			if (o != null) {
				Engine.toDestroy.Add (o);
			}
		}

		public static void DestroyImmediate (Object o)
		{
			if (o != null) {
				o.DestroyNow ();
			}
		}

		internal virtual void DestroyNow ()
		{
			destroyed = true;
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			return Engine.ActiveComponents ().OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal Func<GameObject> build;
		bool active = true;
		/// <summary>
		/// Any string is accepted as a tag in this stub, unlike Unity, which throws for a tag that
		/// is not defined.
		/// </summary>
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		internal GameObject (string name, Func<GameObject> build_)
		{
			this.name = name;
			build = build_;
		}

		public Transform transform { get { return (Transform)components [0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// This stub sets only the flag. Unity also calls OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>This object first, then its active children, depth first.</summary>
		public T GetComponentInChildren<T> () where T : class
		{
			if (!activeInHierarchy) {
				return null;
			}
			return GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		/// <summary>Calls the named method, private ones too, on each behaviour of an active object.</summary>
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy) {
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour> ().ToList ()) {
				Engine.Call (behaviour, methodName, value);
			}
		}

		internal override void DestroyNow ()
		{
			foreach (Transform child in transform.children.ToList ()) {
				child.gameObject.DestroyNow ();
			}
			transform.parent = null;
			foreach (Component component in components) {
				component.destroyed = true;
			}
			Engine.objects.Remove (this);
			base.DestroyNow ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D> (); } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public void SendMessage (string methodName, object value = null)
		{
			gameObject.SendMessage (methodName, value);
		}

		internal override void DestroyNow ()
		{
			gameObject.components.Remove (this);
			base.DestroyNow ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public void StartCoroutine (string methodName)
		{
			Engine.StartCoroutine (this, methodName, (IEnumerator)Engine.Call (this, methodName, null));
		}

		public void StopCoroutine (string methodName)
		{
			Engine.StopCoroutine (this, methodName);
		}
	}

	/// <summary>Position, scale and a turn about z; world values follow the parent chain.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		/// <summary>Keeps the world position and turn, as Unity's parent setter does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				float worldAngle = angle;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = worldPosition;
				angle = worldAngle;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint (localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint (value); }
		}

		public Quaternion localRotation {
			get { return new Quaternion (localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Vector3 right {
			get { return Turn (Vector3.right, angle); }
			set { angle = Mathf.Atan2 (value.y, value.x) * Mathf.Rad2Deg; }
		}

		internal Vector3 lossyScale {
			get { return parent == null ? localScale : Vector3.Scale (localScale, parent.lossyScale); }
		}

		float angle {
			get { return localEulerAngles.z + (parent == null ? 0 : parent.angle); }
			set { localEulerAngles = new Vector3 (localEulerAngles.x, localEulerAngles.y, value - (parent == null ? 0 : parent.angle)); }
		}

		Vector3 TransformPoint (Vector3 point)
		{
			Vector3 local = Turn (Vector3.Scale (localScale, point), localEulerAngles.z) + localPosition;
			return parent == null ? local : parent.TransformPoint (local);
		}

		Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 local = Turn ((parent == null ? point : parent.InverseTransformPoint (point)) - localPosition, -localEulerAngles.z);
			return new Vector3 (Divide (local.x, localScale.x), Divide (local.y, localScale.y), Divide (local.z, localScale.z));
		}

		static float Divide (float value, float scale)
		{
			return scale == 0 ? 0 : value / scale;
		}

		static Vector3 Turn (Vector3 v, float degrees)
		{
			float cos = Mathf.Cos (degrees * Mathf.Deg2Rad);
			float sin = Mathf.Sin (degrees * Mathf.Deg2Rad);
			return new Vector3 (v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
		}
	}
}
