using UnityEngine;

namespace Jalsarix.GoldMiner
{
    public static class GTTools
    {
        /// <summary>
        /// A shown copy of template beside it, under the same parent, with the given name.
        /// </summary>
        public static Transform Clone(Transform template, string name)
        {
            GameObject copy = Object.Instantiate(template.gameObject);
            copy.name = name;
            copy.transform.parent = template.parent;
            copy.SetActive(true);
            return copy.transform;
        }
    }
}
