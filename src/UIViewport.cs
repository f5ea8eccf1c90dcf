/*
 * Each LateUpdate projects two marker transforms through sourceCamera and makes the result this
 * camera's normalized viewport rect. The orthographic size is scaled by the rect's height, and the
 * camera turns off while topLeft is inactive.
 */
using UnityEngine;

/// <summary>
/// Simple script that syncs up the viewport camera to another camera.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null){
			if(topLeft.gameObject.activeInHierarchy){
			Vector3 p0 = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 p1 = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// For example, on a 1000x1000 screen with p0 (100,500) and p1 (300,200), the rect is
			// (0.1, 0.2, 0.2, 0.3) and the size is 0.3 times fullSize.
			Rect rect = new Rect(p0.x / Screen.width, p1.y / Screen.height,
				(p1.x - p0.x) / Screen.width, (p0.y - p1.y) / Screen.height);
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
			mCam.enabled = true;
		   	}else{
				mCam.enabled = false;
		   	}
		}
	}
}
