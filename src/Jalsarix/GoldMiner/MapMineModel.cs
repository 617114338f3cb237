using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// A mine placed on a map: which mine-table row, and where.
    /// </summary>
    public class MapMineModel
    {
        public int level;
        public int mineId;
        public Vector2 pos;
    }
}
