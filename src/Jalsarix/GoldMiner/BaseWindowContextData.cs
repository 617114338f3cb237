namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// What a window is opened with; these windows need nothing.
    /// </summary>
    public class BaseWindowContextData
    {
    }
}
