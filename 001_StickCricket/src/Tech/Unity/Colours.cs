/*
 * Named colours as Unity Color values, with red, green, blue and alpha on a 0 to 1 scale; all are
 * opaque except the two transparent entries at the top. The fields are public static but not
 * readonly, so any assignment, even to one component such as Colours.Red.r, changes the colour for
 * every later reader. Copying a field into a local gives an independent value, because Color is a
 * struct.
 */
using UnityEngine;

namespace Tech.Unity
{
    /// <summary>
    /// Colours taken from http://answers.unity3d.com/questions/194419/all-available-colors.html
    /// </summary>
    public static class Colours
    {
        /// <summary>
        /// Alpha 0 makes it invisible, and its RGB equals Black's, so Color.Lerp from Black to this
        /// changes only alpha and fades out without tinting.
        /// </summary>
        public static Color TransparentBlack = new Color(0.0f, 0.0f, 0.0f, 0.0f);
        /// <summary>
        /// The same for White: lerping from White to this fades alpha alone and stays white.
        /// </summary>
        public static Color TransparentWhite = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        /// <summary>
        /// To compare with 0 to 255 byte values, multiply by 255: 0.941 × 255 ≈ 240 and 0.9725 ×
        /// 255 ≈ 248.
        /// </summary>
        public static Color AliceBlue = new Color(0.941F, 0.9725F, 1F, 1F);
        public static Color AntiqueWhite = new Color(0.98F, 0.922F, 0.843F, 1F);
        /// <summary>
        /// Same components as Cyan, but the two are separate fields, so reassigning one leaves the
        /// other unchanged.
        /// </summary>
        public static Color Aqua = new Color(0F, 1F, 1F, 1F);
        public static Color Aquamarine = new Color(0.498F, 1F, 0.831F, 1F);
        public static Color Azure = new Color(0.941F, 1F, 1F, 1F);
        public static Color Beige = new Color(0.961F, 0.961F, 0.863F, 1F);
        public static Color Bisque = new Color(1F, 0.894F, 0.767F, 1F);
        /// <summary>
        /// Opaque black; with White it bounds the greys below, which rise through DimGrey 0.412,
        /// Grey 0.502, Silver 0.753, LightGrey 0.827, Gainsboro 0.863 and WhiteSmoke 0.961.
        /// </summary>
        public static Color Black = new Color(0F, 0F, 0F, 1F);
        public static Color BlanchedAlmond = new Color(1F, 0.922F, 0.804F, 1F);
        /// <summary>
        /// Blue, Red and Lime are the three full-intensity primaries, matching Unity's Color.blue,
        /// Color.red and Color.green; Cyan, Magenta and Yellow each set two of those channels to 1.
        /// </summary>
        public static Color Blue = new Color(0F, 0F, 1F, 1F);
        public static Color BlueViolet = new Color(0.541F, 0.167F, 0.886F, 1F);
        public static Color Brown = new Color(0.647F, 0.165F, 0.165F, 1F);
        public static Color BurlyWood = new Color(0.871F, 0.722F, 0.529F, 1F);
        public static Color CadetBlue = new Color(0.373F, 0.62F, 0.627F, 1F);
        public static Color Chartreuse = new Color(0.498F, 1F, 0F, 1F);
        public static Color Chocoloate = new Color(0.824F, 0.412F, 0.118F, 1F);
        public static Color Coral = new Color(1F, 0.498F, 0.314F, 1F);
        /// <summary>
        /// 0.392, 0.584 and 0.929 are about 100, 149 and 237 on the byte scale.
        /// </summary>
        public static Color CornflowerBlue = new Color(0.392F, 0.584F, 0.929F, 1F);
        public static Color Cornsilk = new Color(1F, 0.973F, 0.863F, 1F);
        public static Color Crimson = new Color(0.863F, 0.078F, 0.235F, 1F);
        /// <summary>
        /// Equal component values to Aqua and to Unity's Color.cyan, so Unity's == treats them as
        /// the same colour.
        /// </summary>
        public static Color Cyan = new Color(0F, 1F, 1F, 1F);
        /// <summary>
        /// 0.545 × 255 ≈ 139; DarkRed, DarkCyan and DarkMagenta use the same level on their lit
        /// channels.
        /// </summary>
        public static Color DarkBlue = new Color(0F, 0F, 0.545F, 1F);
        public static Color DarkCyan = new Color(0F, 0.545F, 0.545F, 1F);
        public static Color DarkGoldenrod = new Color(0.722F, 0.525F, 0.043F, 1F);
        public static Color DarkGrey = new Color(0.663F, 0.663F, 0.663F, 1F);
        public static Color DarkGreen = new Color(0F, 0.392F, 0F, 1F);
        public static Color DarkKhaki = new Color(0.741F, 0.718F, 0.42F, 1F);
        public static Color DarkMagenta = new Color(0.545F, 0F, 0.545F, 1F);
        public static Color DarkOliveGreen = new Color(0.333F, 0.42F, 0.184F, 1F);
        /// <summary>
        /// Red is fixed at 1 and green sets the hue, with zero blue in each: OrangeRed 0.271,
        /// DarkOrange 0.549, Orange 0.647, Gold 0.843, Yellow 1.
        /// </summary>
        public static Color DarkOrange = new Color(1F, 0.549F, 0F, 1F);
        public static Color DarkOrchid = new Color(0.6F, 0.196F, 0.8F, 1F);
        public static Color DarkRed = new Color(0.545F, 0F, 0F, 1F);
        public static Color DarkSalmon = new Color(0.914F, 0.588F, 0.478F, 1F);
        public static Color DarkSeaGreen = new Color(0.561F, 0.737F, 0.545F, 1F);
        public static Color DarkSlateBlue = new Color(0.282F, 0.239F, 0.545F, 1F);
        public static Color DarkSlateGrey = new Color(0.184F, 0.31F, 0.31F, 1F);
        public static Color DarkTurquoise = new Color(0F, 0.808F, 0.82F, 1F);
        public static Color DarkViolet = new Color(0.58F, 0F, 0.827F, 1F);
        public static Color DeepPink = new Color(1F, 0.078F, 0.576F, 1F);
        public static Color DeepSkyBlue = new Color(0F, 0.749F, 1F, 1F);
        /// <summary>
        /// The darkest named grey: 0.412 × 255 ≈ 105.
        /// </summary>
        public static Color DimGrey = new Color(0.412F, 0.412F, 0.412F, 1F);
        public static Color DodgerBlue = new Color(0.118F, 0.565F, 1F, 1F);
        /// <summary>
        /// Red 0.698 ≈ 178, with green and blue both 0.133 ≈ 34.
        /// </summary>
        public static Color Firebrick = new Color(0.698F, 0.133F, 0.133F, 1F);
        public static Color FloralWhite = new Color(1F, 0.98F, 0.941F, 1F);
        public static Color ForestGreen = new Color(0.133F, 0.645F, 0.133F, 1F);
        /// <summary>
        /// Same components as Magenta, so either name gives the same colour.
        /// </summary>
        public static Color Fuchsia = new Color(1F, 0F, 1F, 1F);
        public static Color Gainsboro = new Color(0.863F, 0.863F, 0.863F, 1F);
        public static Color GhostWhite = new Color(0.973F, 0.973F, 1F, 1F);
        public static Color Gold = new Color(1F, 0.843F, 0F, 1F);
        public static Color Goldenrod = new Color(0.855F, 0.647F, 0.125F, 1F);
        /// <summary>
        /// 0.502 × 255 ≈ 128, half of full intensity; Green, Maroon, Navy, Olive, Purple and Teal
        /// use the same 0.502 on their lit channels.
        /// </summary>
        public static Color Grey = new Color(0.502F, 0.502F, 0.502F, 1F);
        /// <summary>
        /// Half-intensity green; the full-intensity (0, 1, 0) colour is Lime, so code that needs
        /// pure green should use Lime.
        /// </summary>
        public static Color Green = new Color(0F, 0.502F, 0F, 1F);
        public static Color GreenYellow = new Color(0.678F, 1F, 0.184F, 1F);
        public static Color Honeydew = new Color(0.941F, 1F, 0.941F, 1F);
        public static Color HotPink = new Color(1F, 0.412F, 0.706F, 1F);
        public static Color IndianRed = new Color(0.804F, 0.361F, 0.361F, 1F);
        public static Color Indigo = new Color(0.294F, 0F, 0.51F, 1F);
        public static Color Ivory = new Color(1F, 1F, 0.941F, 1F);
        public static Color Khaki = new Color(0.941F, 0.902F, 0.549F, 1F);
        public static Color Lavender = new Color(0.902F, 0.902F, 0.98F, 1F);
        public static Color LavenderBlush = new Color(1F, 0.941F, 0.961F, 1F);
        public static Color LawnGreen = new Color(0.485F, 0.988F, 0F, 1F);
        public static Color LemonChiffon = new Color(1F, 0.98F, 0.804F, 1F);
        public static Color LightBlue = new Color(0.678F, 0.847F, 0.901F, 1F);
        public static Color LightCoral = new Color(0.931F, 0.502F, 0.502F, 1F);
        public static Color LightCyan = new Color(0.878F, 1F, 1F, 1F);
        public static Color LightGoldenrodYellow = new Color(0.98F, 0.98F, 0.824F, 1F);
        public static Color LightGreen = new Color(0.565F, 0.933F, 0.565F, 1F);
        public static Color LightGrey = new Color(0.827F, 0.827F, 0.827F, 1F);
        public static Color LightPink = new Color(1F, 0.714F, 0.757F, 1F);
        public static Color LightSalmon = new Color(1F, 0.627F, 0.478F, 1F);
        public static Color LightSeaGreen = new Color(0.125F, 0.698F, 0.667F, 1F);
        public static Color LightSkyBlue = new Color(0.53F, 0.808F, 0.98F, 1F);
        public static Color LightSlateGrey = new Color(0.467F, 0.533F, 0.6F, 1F);
        public static Color LightSteelBlue = new Color(0.69F, 0.767F, 0.87F, 1F);
        public static Color LightYellow = new Color(1F, 1F, 0.878F, 1F);
        /// <summary>
        /// Full green at 1, unlike Green's 0.502.
        /// </summary>
        public static Color Lime = new Color(0F, 1F, 0F, 1F);
        public static Color LimeGreen = new Color(0.196F, 0.804F, 0.196F, 1F);
        public static Color Linen = new Color(0.98F, 0.941F, 0.902F, 1F);
        /// <summary>
        /// Same values as Fuchsia and as Unity's Color.magenta.
        /// </summary>
        public static Color Magenta = new Color(1F, 0F, 1F, 1F);
        public static Color Maroon = new Color(0.502F, 0F, 0F, 1F);
        public static Color MediumAquamarine = new Color(0.4F, 0.804F, 0.667F, 1F);
        public static Color MediumBlue = new Color(0F, 0F, 0.804F, 1F);
        public static Color MediumOrchid = new Color(0.729F, 0.333F, 0.827F, 1F);
        public static Color MediumPurple = new Color(0.576F, 0.439F, 0.859F, 1F);
        public static Color MediumSeaGreen = new Color(0.235F, 0.702F, 0.443F, 1F);
        public static Color MediumSlateBlue = new Color(0.482F, 0.408F, 0.933F, 1F);

        public static Color MediumSpringGreen = new Color(0F, 0.98F, 0.604F, 1F);

        public static Color MediumTurquoise = new Color(0.282F, 0.82F, 0.8F, 1F);
        public static Color MediumVioletRed = new Color(0.78F, 0.082F, 0.522F, 1F);
        /// <summary>
        /// Red and green are equal and low, 0.098 × 255 ≈ 25, under a blue of 0.439 ≈ 112.
        /// </summary>
        public static Color MidnightBlue = new Color(0.098F, 0.098F, 0.439F, 1F);
        public static Color MintCream = new Color(0.961F, 1F, 0.98F, 1F);
        public static Color MistyRose = new Color(1F, 0.894F, 0.882F, 1F);
        public static Color Moccasin = new Color(1F, 0.894F, 0.71F, 1F);
        public static Color NavajoWhite = new Color(1F, 0.871F, 0.678F, 1F);
        public static Color Navy = new Color(0F, 0F, 0.502F, 1F);
        public static Color OldLace = new Color(0.992F, 0.961F, 0.902F, 1F);
        public static Color Olive = new Color(0.502F, 0.502F, 0F, 1F);
        public static Color OliveDrab = new Color(0.42F, 0.557F, 0.137F, 1F);
        public static Color Orange = new Color(1F, 0.647F, 0F, 1F);
        public static Color OrangeRed = new Color(1F, 0.271F, 0F, 1F);
        public static Color Orchid = new Color(0.855F, 0.439F, 0.839F, 1F);
        public static Color PaleGoldenrod = new Color(0.933F, 0.91F, 0.667F, 1F);
        public static Color PaleGreen = new Color(0.596F, 0.984F, 0.596F, 1F);
        public static Color PaleTurquoise = new Color(0.686F, 0.933F, 0.933F, 1F);
        public static Color PaleVioletRed = new Color(0.859F, 0.439F, 0.576F, 1F);
        public static Color PapayaWhip = new Color(1F, 0.937F, 0.835F, 1F);
        public static Color PeachPuff = new Color(1F, 0.855F, 0.725F, 1F);
        public static Color Peru = new Color(0.804F, 0.522F, 0.247F, 1F);
        public static Color Pink = new Color(1F, 0.753F, 0.796F, 1F);
        public static Color Plum = new Color(0.867F, 0.627F, 0.867F, 1F);
        public static Color PowderBlue = new Color(0.69F, 0.878F, 0.902F, 1F);
        public static Color Purple = new Color(0.502F, 0F, 0.502F, 1F);
        public static Color Red = new Color(1F, 0F, 0F, 1F);
        public static Color RosyBrown = new Color(0.737F, 0.561F, 0.561F, 1F);
        public static Color RoyalBlue = new Color(0.255F, 0.412F, 0.882F, 1F);
        public static Color SaddleBrown = new Color(0.545F, 0.271F, 0.075F, 1F);
        public static Color Salmon = new Color(0.98F, 0.502F, 0.447F, 1F);
        public static Color SandyBrown = new Color(0.957F, 0.643F, 0.376F, 1F);
        public static Color SeaGreen = new Color(0.18F, 0.545F, 0.341F, 1F);
        public static Color SeaShell = new Color(1F, 0.961F, 0.933F, 1F);
        public static Color Sienna = new Color(0.627F, 0.322F, 0.176F, 1F);
        /// <summary>
        /// 0.753 × 255 ≈ 192, about three quarters of the way up the grey scale.
        /// </summary>
        public static Color Silver = new Color(0.753F, 0.753F, 0.753F, 1F);
        public static Color SkyBlue = new Color(0.529F, 0.808F, 0.922F, 1F);
        public static Color SlateBlue = new Color(0.416F, 0.353F, 0.804F, 1F);
        public static Color SlateGrey = new Color(0.439F, 0.502F, 0.565F, 1F);
        public static Color Snow = new Color(1F, 0.98F, 0.98F, 1F);
        public static Color SpringGreen = new Color(0F, 1F, 0.498F, 1F);
        /// <summary>
        /// 0.275, 0.51 and 0.706 are about 70, 130 and 180 on the byte scale.
        /// </summary>
        public static Color SteelBlue = new Color(0.275F, 0.51F, 0.706F, 1F);
        public static Color Tan = new Color(0.824F, 0.706F, 0.549F, 1F);
        public static Color Teal = new Color(0F, 0.502F, 0.502F, 1F);
        public static Color Thistle = new Color(0.847F, 0.749F, 0.847F, 1F);
        public static Color Tomato = new Color(1F, 0.388F, 0.278F, 1F);
        public static Color Turquoise = new Color(0.251F, 0.878F, 0.816F, 1F);
        public static Color Violet = new Color(0.933F, 0.51F, 0.933F, 1F);
        public static Color Wheat = new Color(0.961F, 0.871F, 0.702F, 1F);
        /// <summary>
        /// Opaque white, the same components as Unity's Color.white.
        /// </summary>
        public static Color White = new Color(1F, 1F, 1F, 1F);
        public static Color WhiteSmoke = new Color(0.961F, 0.961F, 0.961F, 1F);
        /// <summary>
        /// Full red plus full green with no blue gives yellow in additive RGB.
        /// </summary>
        public static Color Yellow = new Color(1F, 1F, 0F, 1F);
        /// <summary>
        /// Fields are accessed by name, not position, so a new colour can be added anywhere in the
        /// class.
        /// </summary>
        public static Color YellowGreen = new Color(0.604F, 0.804F, 0.196F, 1F);
    }
}
