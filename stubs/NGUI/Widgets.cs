// Stand-in for NGUI (not NGUI's code): widgets keep their state for the stand-in renderer (the
// host's "show"), the event listener carries the click the host delivers, and tables stack their
// children.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;
    public float alpha = 1f;
}

public class UILabel : UIWidget
{
    public string text = string.Empty;
}

public class UIBasicSprite : UIWidget
{
    public float fillAmount = 1f;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName = string.Empty;
}

public class UITexture : UIBasicSprite
{
    public Material material;
}

/// <summary>Sprite atlas: art, so a blank placeholder.</summary>
public class UIAtlas : MonoBehaviour
{
}

public class UIButton : MonoBehaviour
{
}

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
        transform.localPosition = new Vector3(0f, 0f, 0f);
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

/// <summary>Stacks its active children top to bottom, padding.y apart.</summary>
public class UITable : MonoBehaviour
{
    public Vector2 padding;
    public int rowHeight = 100;

    public void Reposition()
    {
        float y = 0f;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0f, y, 0f);
                // Each row advances by the fixed rowHeight plus twice padding.y, for example 100 +
                // 2×5 = 110, whatever the child's size. NGUI's UITable lays rows out by each
                // child's measured bounds.
                y -= rowHeight + padding.y * 2f;
            }
        }
    }
}

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.name = prefab.name;
        // This stub only sets the parent. NGUI's AddChild also resets the child's local position,
        // rotation and scale and gives it the parent's layer.
        go.transform.parent = parent.transform;
        return go;
    }

    public static void DestroyChildren(Transform t)
    {
        foreach (Transform child in t)
        {
            Object.Destroy(child.gameObject);
        }
    }
}

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        EventDelegate item = new EventDelegate(callback);
        list.Add(item);
        return item;
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate item in new List<EventDelegate>(list))
        {
            item.callback();
        }
    }
}
