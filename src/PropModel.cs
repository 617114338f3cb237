/// <summary>
/// A row of the shop's prop table; angelBonus is a percentage and time is in hours.
/// </summary>
public class PropModel
{
    public int id;
    public int type;
    public string describe;
    public int time;
    public float rate;
    public int price;
    public float angelBonus;
    public string dollar;
}
