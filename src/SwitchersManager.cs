/// <summary>
/// Feature switches from the remote config; without one, both features stay off.
/// </summary>
public class SwitchersManager : Singleton<SwitchersManager>
{
    public bool ShouldShowAngelGuide
    {
        get { return Switchers != null && Switchers.isShowAngelGuide; }
    }

    public bool ShouldShowOverGlid
    {
        get { return Switchers != null && Switchers.isShowOverGlid; }
    }

    private RemoteConfig.Switchers Switchers
    {
        get
        {
            RemoteConfig config = Singleton<UserDataManager>.Instance.mRemoteConfig;
            return config == null ? null : config.switchers;
        }
    }
}
