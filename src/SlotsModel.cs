/// <summary>
/// One segment of a prize wheel: what it pays in diamonds and how likely it is.
/// </summary>
public class SlotsModel
{
    public int id;
    public int diamond;
    public int weight;
}
