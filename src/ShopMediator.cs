using UnityEngine;

/// <summary>
/// The shop window is not in this version; what remains is the hook that hears where the shop was
/// opened from.
/// </summary>
public class ShopMediator
{
    public static System.Action<ShopConst.ShopOpenSource> openSourceChanged = source => Debug.Log("shop opened from " + source);
}
