namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A row of the mine table; type 0 is gold, 1 stone; picture names the prefab under Mines/.
    /// </summary>
    public class MineModel
    {
        public string picture;
        public int type;
        public float size;
        public float speed;
        public double priceNum;
        public int priceUnit;
    }
}
