using System.Security.Cryptography;
using System.Drawing;
using System.Windows.Forms;

namespace DotWrapper.Utils
{
    public static class Graphics
    {
        public static System.Drawing.Drawing2D.GraphicsPath GetRoundPath(RectangleF Rect, int radius)
        {
            float diameter = 2.75F;
            float r = (float)radius / 2;

            System.Drawing.Drawing2D.GraphicsPath graphicsPath = new System.Drawing.Drawing2D.GraphicsPath();
            graphicsPath.AddArc(Rect.X + diameter, Rect.Y + diameter, radius, radius, 180, 90);
            graphicsPath.AddLine(Rect.X + r + diameter, Rect.Y + diameter, Rect.Width - r - diameter, Rect.Y + diameter);
            graphicsPath.AddArc(Rect.X + Rect.Width - radius - diameter, Rect.Y + diameter, radius, radius, 270, 90);
            graphicsPath.AddLine(Rect.Width - diameter, Rect.Y + r, Rect.Width - diameter, Rect.Height - r - diameter);
            graphicsPath.AddArc(Rect.X + Rect.Width - radius - diameter, Rect.Y + Rect.Height - radius - diameter, radius, radius, 0, 90);
            graphicsPath.AddLine(Rect.Width - r - diameter, Rect.Height - diameter, Rect.X + r - diameter, Rect.Height - diameter);
            graphicsPath.AddArc(Rect.X + diameter, Rect.Y + Rect.Height - radius - diameter, radius, radius, 90, 90);
            graphicsPath.AddLine(Rect.X + diameter, Rect.Height - r - diameter, Rect.X + diameter, Rect.Y + r + diameter);
            graphicsPath.CloseFigure();

            return graphicsPath;
        }
    }
}
