using System;
using System.Collections.Generic;
using Jalsarix.GoldMiner;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

/// <summary>
/// Opens and closes windows by WindowID. A window is a mediator registered with the facade, or a
/// gold-miner WindowBase on its layout; a WindowID whose window is not in this version is logged
/// and opens nothing. A window whose view was destroyed (a scene change) counts as closed.
/// </summary>
public static class GameUIUtils
{
    private const string UI_ROOT = "UIRoot";

    private static readonly Dictionary<WindowID, Type> mediatorWindows = new Dictionary<WindowID, Type>
    {
        { WindowID.WindowID_Menu, typeof(MenuMediator) },
        { WindowID.WindowID_Adventure, typeof(AdVentureMediator) },
        { WindowID.WindowID_AchieveUnlocks, typeof(AchieveUnlocksMediator) },
        { WindowID.WindowID_RateUsEmoji, typeof(RateUsEmojiMediator) },
        { WindowID.WindowID_Guide, typeof(GuideMediator) },
        { WindowID.WindowID_TestDailyOffer, typeof(IOSTestDailyOfferMediator) },
        { WindowID.WindowID_WatchADGuide, typeof(WatchAd) },
        { WindowID.WindowID_MainLayerAngelGuide, typeof(MainLayerAngelGuide) },
        { WindowID.WindowID_SlotsGuide, typeof(SlotsGuideView) }
    };

    private static readonly Dictionary<WindowID, string> minerWindows = new Dictionary<WindowID, string>
    {
        { WindowID.WindowID_ChargeView, "ChargeView" },
        { WindowID.WindowID_SlotView, "SlotsView" },
        { WindowID.WindowID_HookGuide, "HookGuide" },
        { WindowID.WindowID_UnlockBusinessGuide, "UnlockbusinessGuide" },
        { WindowID.WindowID_RefreshMapGuide, "RefreshMapGuide" }
    };

    private static readonly Dictionary<WindowID, object> openWindows = new Dictionary<WindowID, object>();

    public static void OnShowWindow(WindowID id)
    {
        if (IsShowWindow(id))
        {
            return;
        }
        Type mediatorType;
        string layout;
        if (mediatorWindows.TryGetValue(id, out mediatorType))
        {
            IMediator mediator = (IMediator)Activator.CreateInstance(mediatorType);
            openWindows[id] = mediator;
            Facade.Instance.RegisterMediator(mediator);
        }
        else if (minerWindows.TryGetValue(id, out layout))
        {
            WindowBase window = AddView(layout).GetComponent<WindowBase>();
            openWindows[id] = window;
            window.Open(id);
        }
        else
        {
            Debug.Log("window " + id + " is not in this version");
        }
    }

    public static void OnCloseWindow(WindowID id)
    {
        object window;
        if (!openWindows.TryGetValue(id, out window))
        {
            return;
        }
        openWindows.Remove(id);
        if (window is IMediator)
        {
            Facade.Instance.RemoveMediator(((IMediator)window).MediatorName);
        }
        else
        {
            ((WindowBase)window).Close();
        }
    }

    public static bool IsShowWindow(WindowID id)
    {
        DropDestroyedWindows();
        return openWindows.ContainsKey(id);
    }

    public static bool HasPopupWindow()
    {
        DropDestroyedWindows();
        return openWindows.Count > 0;
    }

    /// <summary>
    /// Every object under root, itself included, by name; the first of a name wins.
    /// </summary>
    public static Dictionary<string, GameObject> CollectAllGameObjects(GameObject root)
    {
        Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
        Collect(root.transform, objects);
        return objects;
    }

    /// <summary>
    /// "#RRGGBB" to a colour.
    /// </summary>
    public static Color GetColorFromString(string color)
    {
        int rgb = Convert.ToInt32(color.TrimStart('#'), 16);
        return new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255);
    }

    /// <summary>
    /// Puts a window layout from Resources/UI under the UI root (or at the scene root when the
    /// scene has none).
    /// </summary>
    internal static GameObject AddView(string layout)
    {
        GameObject prefab = ResourceUtils.LoadPrefabs("UI/" + layout);
        GameObject root = GameObject.Find(UI_ROOT);
        GameObject view = root != null ? NGUITools.AddChild(root, prefab) : UnityEngine.Object.Instantiate(prefab);
        view.name = layout;
        return view;
    }

    private static void Collect(Transform t, Dictionary<string, GameObject> objects)
    {
        if (!objects.ContainsKey(t.name))
        {
            objects.Add(t.name, t.gameObject);
        }
        foreach (Transform child in t)
        {
            Collect(child, objects);
        }
    }

    private static void DropDestroyedWindows()
    {
        foreach (KeyValuePair<WindowID, object> pair in new List<KeyValuePair<WindowID, object>>(openWindows))
        {
            Mediator mediator = pair.Value as Mediator;
            GameObject view = mediator != null ? mediator.ViewComponent as GameObject : ((WindowBase)pair.Value).gameObject;
            if (view == null)
            {
                OnCloseWindow(pair.Key);
            }
        }
    }
}
