using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenveNo.UILayouts.UIComponents
{
    public class PictureBoxEx : PictureBox
    {
        private bool _rounded;

        public bool Rounded
        {
            get { return _rounded; }
            set { _rounded = value; ApplyShape(); }
        }

        /// <summary>The round shape follows the size; setting it while painting would repaint again.</summary>
        protected override void OnSizeChanged(System.EventArgs e)
        {
            ApplyShape();
            base.OnSizeChanged(e);
        }

        private void ApplyShape()
        {
            if (!_rounded) return;
            var path = new GraphicsPath();
            path.AddEllipse(ClientRectangle);
            Region = new Region(path);
        }
    }

    public class RichTextBoxEx : RichTextBox
    {
        private HorizontalAlignment _alignment;

        public HorizontalAlignment Alignment
        {
            get { return _alignment; }
            set { _alignment = value; ApplyAlignment(); }
        }

        /// <summary>Line spacing in hundredths of a line.</summary>
        public int LineSpacing { get; set; }

        public new int Padding { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            ApplyAlignment();
            base.OnTextChanged(e);
        }

        private void ApplyAlignment()
        {
            SelectAll();
            SelectionAlignment = _alignment;
            DeselectAll();
        }
    }

    public class ButtonEx : Button
    {
        public ButtonEx()
        {
            TextUpperCase = true;
        }

        public int BorderThickness { get; set; }
        public Color ColorLeft { get; set; }
        public Color ColorRight { get; set; }
        public int Radius { get; set; }
        public bool TextUpperCase { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            e.Graphics.Clear(Parent == null ? BackColor : Parent.BackColor);
            using (var brush = new LinearGradientBrush(ClientRectangle, ColorLeft, ColorRight, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillPath(brush, DotWrapper.Utils.Graphics.GetRoundPath(ClientRectangle, Radius));
            }
            TextRenderer.DrawText(e.Graphics, TextUpperCase ? Text.ToUpper() : Text, Font, ClientRectangle, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }

    public class Divider : Control
    {
    }

    public class PanelEx : Panel
    {
    }

    public class ProgressBarEx : Control
    {
        private int _value;

        public int BorderThickness { get; set; }
        public Color ColorLeft { get; set; }
        public Color ColorRight { get; set; }
        public int Radius { get; set; }

        /// <summary>The value that fills the whole bar.</summary>
        public int ChunksWidth { get; set; }

        public int Value
        {
            get { return _value; }
            set { _value = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int width = ChunksWidth <= 0 ? 0 : Width * System.Math.Min(_value, ChunksWidth) / ChunksWidth;
            if (width <= 0) return;
            var bar = new Rectangle(0, 0, width, Height);
            using (var brush = new LinearGradientBrush(ClientRectangle, ColorLeft, ColorRight, LinearGradientMode.Horizontal))
            {
                e.Graphics.FillRectangle(brush, bar);
            }
        }
    }
}
