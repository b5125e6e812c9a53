using System.Drawing;

namespace DotWrapper.Properties
{
    /// <summary>
    /// The pages' images. They are plain placeholder images: the program ships no artwork.
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Logo { get { return Placeholder(Color.FromArgb(97, 167, 255)); } }
        internal static Bitmap Loading { get { return Placeholder(Color.FromArgb(25, 27, 49)); } }
        internal static Bitmap Close_Icon { get { return Placeholder(Color.Gray); } }
        internal static Bitmap Success_Icon_Gray { get { return Placeholder(Color.DarkGray); } }
        internal static Bitmap Error_Gears { get { return Placeholder(Color.DarkGray); } }
        internal static Bitmap Error_Alert { get { return Placeholder(Color.IndianRed); } }

        private static Bitmap Placeholder(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }
    }
}
