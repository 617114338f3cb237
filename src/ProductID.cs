/// <summary>
/// Product ids as in UserProductModel.ID.
/// </summary>
public enum ProductID
{
    BigSpin,
    BigFrenzy,
    V8,
    Heli,
    JetFighter,
    StarFight
}
