using UnityEngine;

/// <summary>
/// Marks the root of a window's view, as WindowMediator shows it.
/// </summary>
public class WindowBridgeView : MonoBehaviour
{
}
