// Stand-in for the native share-sheet plug-in: what would be shared is printed. It sits on an object
// of the scene, as the plug-in does.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
	public static NativeShare Instance;

	void Awake() { Instance = this; }

	public void ShareScreenshotWithText(string text) { Debug.Log("[Share] a screenshot with \"" + text + "\""); }
}
