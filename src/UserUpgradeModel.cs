/// <summary>
/// An upgrade the player has bought.
/// </summary>
public class UserUpgradeModel
{
    public int id;
}
