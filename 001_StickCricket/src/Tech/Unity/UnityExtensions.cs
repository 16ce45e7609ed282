/*
 * Sets a layer on a GameObject and, by recursion, on every descendant in its transform hierarchy,
 * visiting the children depth first.
 */
using UnityEngine;

namespace Tech.Unity
{
    /// <summary>
    /// Extension methods on engine types.
    /// </summary>
    public static class UnityExtensions
    {
        public static void SetLayerRecursively(this GameObject gameObject, int layer)
        {
            gameObject.layer = layer;

            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                gameObject.transform.GetChild(i).gameObject.SetLayerRecursively(layer);
            }
        }
    }
}
