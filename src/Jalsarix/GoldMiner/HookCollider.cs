using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The hook's tip, which catches mines.
    /// </summary>
    public class HookCollider : MonoBehaviour
    {
    }
}
