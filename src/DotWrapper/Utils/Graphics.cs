using System.Security.Cryptography;
using System.Drawing;
using System.Windows.Forms;

namespace DotWrapper.Utils
{
    public static class Graphics
    {
        public static System.Drawing.Drawing2D.GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            float inset = 2.75F;
            float r = (float)radius / 2;

            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddArc(Rect.X + inset, Rect.Y + inset, radius, radius, 180, 90);
            graphicsPath.AddLine(Rect.X + r + inset, Rect.Y + inset, Rect.Width - r - inset, Rect.Y + inset);
            graphicsPath.AddArc(Rect.X + Rect.Width - radius - inset, Rect.Y + inset, radius, radius, 270, 90);
            graphicsPath.AddLine(Rect.Width - inset, Rect.Y + r, Rect.Width - inset, Rect.Height - r - inset);
            graphicsPath.AddArc(Rect.X + Rect.Width - radius - inset, Rect.Y + Rect.Height - radius - inset, radius, radius, 0, 90);
            graphicsPath.AddLine(Rect.Width - r - inset, Rect.Height - inset, Rect.X + r - inset, Rect.Height - inset);
            graphicsPath.AddArc(Rect.X + inset, Rect.Y + Rect.Height - radius - inset, radius, radius, 90, 90);
            graphicsPath.AddLine(Rect.X + inset, Rect.Height - r - inset, Rect.X + inset, Rect.Y + r + inset);
            graphicsPath.CloseFigure();

            return graphicsPath;
        }
    }
}
