/*
 * Marks a mine as gold and adds no members to Mine.
 */
namespace Jalsarix.GoldMiner
{
    public class Gold : Mine
    {
    }
}
