/// <summary>
/// A free bonus offer; the game hands out the ones of type 2.
/// </summary>
public class FreeBonusModel
{
    public int type;
}
