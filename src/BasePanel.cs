using UnityEngine;

/// <summary>
/// Base of every screen and popup that GameNavigationController opens.
/// </summary>
public class BasePanel : MonoBehaviour
{
}
