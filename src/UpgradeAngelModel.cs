/// <summary>
/// A row of the angel upgrade table, paid for with claimed angels.
/// </summary>
public class UpgradeAngelModel
{
    public int id;
    public float profit;
    public BigNumber price;
    public int type;
    public int BussinessID;
}
