// The host's part of the engine and NGUI: it steps the frames, moves the pointer, delivers presses
// and drags as NGUI's camera would, and trigger messages as the physics would.
using System;
using UnityEngine;

public static class Hand
{
	public const float Frame = 0.02f;

	public static void Wait(float seconds)
	{
		for (int i = (int)Math.Round(seconds / Frame); i > 0; i--) Engine.Step(Frame);
	}

	/// <summary>NGUI presses only what has an enabled collider on an active object.</summary>
	public static bool Press(GameObject target)
	{
		BoxCollider collider = target.GetComponent<BoxCollider>();
		if (!target.activeInHierarchy || collider == null || !collider.enabled) return false;
		target.SendMessage("OnPress", true);
		return true;
	}

	/// <summary>The release goes to what was pressed, whatever its collider.</summary>
	public static void Release(GameObject target)
	{
		target.SendMessage("OnPress", false);
	}

	public static void DragOnto(GameObject dragged, GameObject target)
	{
		dragged.SendMessage("OnDrag", target.transform.position - dragged.transform.position);
	}

	/// <summary>
	/// A trigger message from other to receiver, when both are active, have an enabled collider and
	/// overlap (within 0.1 units).
	/// </summary>
	public static bool Touch(string message, GameObject receiver, GameObject other)
	{
		Collider a = receiver.GetComponent<Collider>(), b = other.GetComponent<Collider>();
		if (a == null || b == null || !a.enabled || !b.enabled || !receiver.activeInHierarchy || !other.activeInHierarchy) return false;
		if (Vector3.Distance(receiver.transform.position, other.transform.position) > 0.1f) return false;
		receiver.SendMessage(message, b);
		return true;
	}

	public static void PointAt(Vector3 world)
	{
		Input.mousePosition = Camera.main.WorldToScreenPoint(world);
	}

	/// <summary>The object of that name under root, or null.</summary>
	public static GameObject Find(Component root, string name)
	{
		return Search(root, t => t.name == name);
	}

	/// <summary>The first object under root that carries the tag, or null.</summary>
	public static GameObject FindWithTag(Component root, string tag)
	{
		return Search(root, t => t.tag == tag);
	}

	static GameObject Search(Component root, Func<Transform, bool> match)
	{
		foreach (Transform child in root.transform)
		{
			GameObject found = match(child) ? child.gameObject : Search(child, match);
			if (found != null) return found;
		}
		return null;
	}
}
