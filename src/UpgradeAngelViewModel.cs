public class UpgradeAngelViewModel
{
    public int id;
    public float profit;
    public BigNumber price;
    public int type;
    public int bussinessID;
    public bool islocked;
    public string description;
}
