namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A row of the map table: what the map and each hook cost.
    /// </summary>
    public class MapDataModel
    {
        public int level;
        public double mapCostNum;
        public int mapCostUnit;
        public double hookCostNum;
        public int hookCostUnit;
    }
}
