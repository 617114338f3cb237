/// <summary>
/// Button and shop sounds. The stand-in player has no audio device, so playing is silent.
/// </summary>
public class SoundManager : Singleton<SoundManager>
{
    public void playButtonClip()
    {
    }

    public void playShopClip()
    {
    }
}
