/*
 * The hook's states; Rotate is the only one and is 0.
 */
namespace Jalsarix.GoldMiner
{
    public enum HookState
    {
        Rotate
    }
}
