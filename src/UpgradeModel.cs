/// <summary>
/// A row of the upgrade table; bussinessId 99 means every business.
/// </summary>
public class UpgradeModel
{
    public int id;
    public float profit;
    public BigNumber price;
    public int bussinessId;
    public int type;
}
