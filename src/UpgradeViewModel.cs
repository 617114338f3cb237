public class UpgradeViewModel
{
    public int id;
    public float profit;
    public BigNumber price;
    public int bussiness_id;
    public int type;
    public bool islocked;
    public string description;
}
