/// <summary>
/// The player's angels, the prestige currency gained by claiming.
/// </summary>
public class AngelManager : Singleton<AngelManager>
{
    public BigNumber GetCurrentAngel()
    {
        return Singleton<UserDataManager>.Instance.GetClaimedAngleNum();
    }
}
