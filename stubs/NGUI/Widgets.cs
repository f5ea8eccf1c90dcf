// Stand-in for the NGUI interface kit's widgets: UITexture, UIPanel, UIProgressBar and UIDragObject,
// with only the members that the game and the host use. Nothing is drawn.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
	public float alpha = 1f;
	public int width = 100, height = 100;

	/// <summary>Sizes the widget to its texture.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UIPanel : MonoBehaviour
{
	public int depth;
}

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float current;

	public float value
	{
		get { return current; }
		set { current = Mathf.Clamp01(value); }
	}
}

/// <summary>Moves its object along with the pointer while the host drags it (NGUI's OnDrag).</summary>
public class UIDragObject : MonoBehaviour
{
	void OnDrag(Vector3 worldDelta)
	{
		if (enabled) transform.position = transform.position + worldDelta;
	}
}
