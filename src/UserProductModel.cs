/// <summary>
/// One of the player's businesses: how many units they own, whether it is unlocked, and what a
/// unit earns each second.
/// </summary>
public class UserProductModel
{
    public int ID;
    public string name = string.Empty;
    public int Number;
    public bool Locked = true;
    public BigNumber income;
}
