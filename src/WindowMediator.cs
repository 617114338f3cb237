using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// A window run by a mediator: registering shows its layout from Resources/UI, removing destroys
/// it.
/// </summary>
public class WindowMediator : Mediator
{
    public WindowMediator(string mediatorName) : base(mediatorName)
    {
    }

    protected WindowBridgeView ShowCommonWindow(WindowID windowID, string prefabName)
    {
        GameObject view = GameUIUtils.AddView(prefabName);
        ViewComponent = view;
        return view.GetComponent<WindowBridgeView>() ?? view.AddComponent<WindowBridgeView>();
    }

    /// <summary>
    /// Guide windows show the same way as other windows.
    /// </summary>
    protected WindowBridgeView ShowCommonGuideWindow(WindowID windowID, string prefabName)
    {
        return ShowCommonWindow(windowID, prefabName);
    }

    public override void OnRemove()
    {
        Object.Destroy(ViewComponent as GameObject);
    }
}
