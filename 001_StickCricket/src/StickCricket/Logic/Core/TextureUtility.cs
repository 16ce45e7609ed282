/*
 * Turns PNG bytes into a Unity texture, and then into a sprite covering the whole texture with its
 * pivot at the bottom-left corner.
 */
using System.IO;

using UnityEngine;

using Tech.Unity;

namespace StickCricket.Logic.Core
{
    public static class TextureUtility
    {
        public static Sprite TextureToSprite(Texture2D texture)
        {
            var sprite = Sprite.Create(texture, new Rect(0,0,texture.width, texture.height), new Vector2(0,0));
            return sprite;
        }

        public static Texture2D Texture2DFromEncodedPNG(this byte[] data)
        {
            // The 1×1 RGB24 texture is only a starting object; LoadImage resizes it to the decoded
            // image's dimensions.
            Texture2D texture = new Texture2D(1,1,TextureFormat.RGB24, false);
            texture.LoadImage(data);
            texture.Apply();
            return texture;
        }

        public static Sprite SpriteFromEncodedPNG(byte[] data)
        {
            return TextureToSprite(Texture2DFromEncodedPNG(data));
        }
    }
}
