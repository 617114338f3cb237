// Stand-in for the app store's billing service (not the store's code): every purchase answers
// unpaid. Only a test's own call may set Paid.
using System;

public static class Store
{
    public static bool Paid { get; set; }

    public static void Purchase(string productId, Action<bool> onResult)
    {
        onResult(Paid);
    }
}
