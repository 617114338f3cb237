/// <summary>
/// Product ids as in UserProductModel.ID: the six products from id 4 on, the ones whose unlock
/// shows the achievement popup (LoginHelper.CheckFakeRank: index above 3).
/// </summary>
public enum ProductID
{
    BigSpin = 4,
    BigFrenzy = 5,
    V8 = 6,
    Heli = 7,
    JetFighter = 8,
    StarFight = 9
}
