/// <summary>
/// What the player's businesses earn: each unlocked product's income per unit and second times
/// the units owned.
/// </summary>
public static class CalculateMoneyUtil
{
    public static BigNumber GetEarnedNumberByHours(int hours)
    {
        BigNumber earned = new BigNumber();
        foreach (UserProductModel product in Singleton<UserDataManager>.Instance.UserData.mainList)
        {
            if (!product.Locked && product.income != null)
            {
                earned.Add(new BigNumber().SetNumber(product.income.number * product.Number * 3600d * hours, product.income.unit));
            }
        }
        return earned;
    }
}
