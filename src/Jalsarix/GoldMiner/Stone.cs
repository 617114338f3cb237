/*
 * A mine subclass that adds nothing, so it places and pays exactly like Mine.
 */
namespace Jalsarix.GoldMiner
{
    public class Stone : Mine
    {
    }
}
