/// <summary>
/// A shop prop as the shop list shows it; angelBonus is a fraction and instantCash is set only
/// for instant-cash props.
/// </summary>
public class PropViewModel
{
    public int id;
    public int type;
    public string describe;
    public int time;
    public float rate;
    public int price;
    public float angelBonus;
    public string dollar;
    public BigNumber instantCash;
}
