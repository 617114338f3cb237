using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// Something lying on the map: index is its row in the map table, goldValue what catching it
    /// pays. It places itself at localPos.
    /// </summary>
    public class Mine : MonoBehaviour
    {
        public int index;
        public float size;
        public BigNumber goldValue;
        public Vector2 localPos;
        public string spriteName;
        public float speed;

        void Start()
        {
            transform.localPosition = localPos;
        }
    }
}
