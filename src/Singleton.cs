using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the live T of the scene, made on a new object when there is
/// none. Once applicationIsQuitting is set (GameManager.OnDestroy), Instance gives null, so nothing
/// is made again while the game shuts down.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static bool applicationIsQuitting = false;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			if (_instance == null)
			{
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject singleton = new GameObject("(singleton) " + typeof(T).ToString());
					_instance = singleton.AddComponent<T>();
					DontDestroyOnLoad(singleton);
				}
			}
			return _instance;
		}
	}
}
