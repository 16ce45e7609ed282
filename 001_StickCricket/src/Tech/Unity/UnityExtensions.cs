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

        /// <summary>
        /// The texture takes its size from the encoded image.
        /// </summary>
        public static Texture2D Texture2DFromEncodedPNG(this byte[] encodedPNG)
        {
            Texture2D texture = new Texture2D(2, 2);
            texture.LoadImage(encodedPNG);
            return texture;
        }
    }
}
