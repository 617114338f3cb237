/// <summary>
/// One menu entry: ID, name, active flag defaulting to true, and a red-dot flag.
/// </summary>
public class MenuModel
{
    public  int     ID = 0;
    public  string  Name = string.Empty;
    public  bool    isActive = true;
    public  bool    showRedDot = false;
}
