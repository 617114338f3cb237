using UnityEngine;

namespace Jalsarix.GoldMiner
{
    /// <summary>
    /// The light that runs over the prize wheel until it spins.
    /// </summary>
    public class EffectFlowLightForTex : MonoBehaviour
    {
        public void PauseFlash()
        {
            enabled = false;
        }
    }
}
