using ALRALOR;
using PureMVC.Patterns;

/// <summary>
/// The game's facade: registers the proxies the windows ask for by name and hooks the crash log.
/// </summary>
public class AppFacade : Facade
{
    public AppFacade()
    {
        RegisterProxy(new MenuProxy());
        RegisterProxy(new LoginProxy());
        RegisterProxy(new DailyBuyProxy());
        Debugger.RegisterLogCallback();
    }
}
