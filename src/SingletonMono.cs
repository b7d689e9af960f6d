using UnityEngine;

/// <summary>
/// The scene's one T, found on first use and kept until that object is destroyed. It does not
/// rest on Awake, because subclasses such as MainUI declare their own.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	static T _instance;

	public static T instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<T> ();
			}
			return _instance;
		}
	}
}
