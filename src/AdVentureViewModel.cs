/// <summary>
/// State of the adventure window; it holds nothing beyond what the controller and the event
/// manager already give.
/// </summary>
public class AdVentureViewModel
{
    public static AdVentureViewModel InitData()
    {
        return new AdVentureViewModel();
    }
}
