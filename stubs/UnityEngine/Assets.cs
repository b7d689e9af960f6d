// Stand-in for the Unity engine's assets and storage (Resources, TextAsset, PlayerPrefs,
// AudioClip, AudioSource): text assets are read from the Resources folder beside the built game,
// prefabs are builders that the host registers, and PlayerPrefs live in a small file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public readonly string text;

		internal TextAsset (string text_)
		{
			text = text_;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject> ();

		/// <summary>The host's prefab: Instantiate runs build to make a new copy in the scene.</summary>
		public static void Register (string path, Func<GameObject> build)
		{
			prefabs [path] = new GameObject (path, build);
		}

		internal static void Clear ()
		{
			prefabs.Clear ();
		}

		/// <summary>Resources/PATH.txt as a TextAsset, a registered prefab, or null.</summary>
		public static Object Load (string path, Type systemTypeInstance)
		{
			if (systemTypeInstance == typeof(TextAsset)) {
				string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".txt");
				return File.Exists (file) ? new TextAsset (File.ReadAllText (file)) : null;
			}
			GameObject prefab;
			return systemTypeInstance == typeof(GameObject) && prefabs.TryGetValue (path, out prefab) ? prefab : null;
		}
	}

	/// <summary>Kept in PlayerPrefs.txt in the working folder, a key and its value a line.</summary>
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (FileName)) {
						foreach (string line in File.ReadAllLines (FileName)) {
							string[] pair = line.Split ('=');
							int value;
							if (pair.Length == 2 && int.TryParse (pair [1], out value)) {
								values [pair [0].Trim ()] = value;
							}
						}
					}
				}
				return values;
			}
		}

		public static bool HasKey (string key)
		{
			return Values.ContainsKey (key);
		}

		public static int GetInt (string key)
		{
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			File.WriteAllLines (FileName, Values.Select (pair => pair.Key + "=" + pair.Value));
		}

		public static void DeleteAll ()
		{
			values = new Dictionary<string, int> ();
			File.Delete (FileName);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip (string name_)
		{
			name = name_;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}
