using System;

/// <summary>
/// Store purchases. A paid purchase grants its reward diamonds before the callback hears ok; an
/// unpaid one answers cancel.
/// </summary>
public class PlatfromHelper : Singleton<PlatfromHelper>
{
    public enum PurchaseResult
    {
        ok,
        cancel
    }

    public void PurchaseItem(string productId, int rewardDiamonds, Action<PurchaseResult, string> callback)
    {
        Store.Purchase(productId, paid =>
        {
            if (paid && rewardDiamonds > 0)
            {
                Singleton<UserDataManager>.Instance.AddUserDiamond("purchase " + productId, rewardDiamonds);
            }
            callback(paid ? PurchaseResult.ok : PurchaseResult.cancel, productId);
        });
    }
}
