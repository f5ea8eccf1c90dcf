using UnityEngine;

/// <summary>
/// Sits on each draggable tool. While enabled, it hands NGUI's press and release on to the tool's
/// children as OnParentPressed and OnParentRelease.
/// </summary>
public class ToolController : MonoBehaviour
{
	void OnPress(bool isPressed)
	{
		if(!enabled)
		{
			return;
		}
		if(isPressed)
		{
			BroadcastMessage("OnParentPressed");
		}
		else
		{
			BroadcastMessage("OnParentRelease");
		}
	}
}
