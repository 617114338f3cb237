/// <summary>
/// A row of the guide table: a guide this version can show.
/// </summary>
public class GuideModel
{
    public int ID;
}
