/// <summary>
/// A row of the manager table; businessId counts products from 1.
/// </summary>
public class ManagerTableModel
{
    public int id;
    public string name;
    public BigNumber needMoney;
    public int businessId;
    public int type;
    public int prizeType;
    public float bonus;
}
