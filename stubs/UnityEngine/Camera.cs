// Stand-in for the Unity engine's orthographic camera, screen and pointer (UnityEngine). The host
// sets the screen size and the pointer.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		float halfWidth { get { return orthographicSize * rect.width * Screen.width / (rect.height * Screen.height); } }

		/// <summary>
		/// Ignores the camera's rotation, unlike Unity, which maps through the camera's full
		/// transform.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3((rect.x + (d.x / (2f * halfWidth) + 0.5f) * rect.width) * Screen.width,
				(rect.y + (d.y / (2f * orthographicSize) + 0.5f) * rect.height) * Screen.height, d.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + ((position.x / Screen.width - rect.x) / rect.width - 0.5f) * 2f * halfWidth,
				c.y + ((position.y / Screen.height - rect.y) / rect.height - 0.5f) * 2f * orthographicSize, c.z + position.z);
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Input
	{
		/// <summary>
		/// Writable in this stub so the host can move the pointer; Unity's Input.mousePosition is
		/// read-only.
		/// </summary>
		public static Vector3 mousePosition;
	}
}
