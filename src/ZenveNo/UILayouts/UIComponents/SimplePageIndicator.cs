/*
 * Draws a row of evenly spaced filled circles, one per page, with the selected page in its own
 * colour. SetCount stores the colours, count and index. The Paint handler lays out the dots and
 * draws each one through DrawPoint, on the paint event's Graphics with anti-aliasing on. Nothing is
 * drawn until SetCount supplies a positive count.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZenveNo.UILayouts.UIComponents
{
    public class SimplePageIndicator : UserControl
    {
        private Graphics _graphics;
        private Pen _checkedPen;
        private Pen _uncheckedPen;
        private Brush _checkedBrush;
        private Brush _uncheckedBrush;
        private int _pageCount;
        private int _checkedPage;

        public SimplePageIndicator()
        {
            InitializeComponent();
            _pageCount = 0;
        }


        /// <summary>
        /// Only stores the new values, so the dots change on the next paint. An index outside 0 to
        /// pageCount-1 matches no dot, and every dot then uses the unchecked colour.
        /// </summary>
        public void SetCount(int pageCount, int checkedPageIndex, System.Drawing.Color checkedColor, System.Drawing.Color uncheckedColor)
        {
            DisposeColours();
            _checkedPen = new System.Drawing.Pen(checkedColor);
            _uncheckedPen = new System.Drawing.Pen(uncheckedColor);
            _checkedBrush = new System.Drawing.SolidBrush(checkedColor);
            _uncheckedBrush = new System.Drawing.SolidBrush(uncheckedColor);
            _pageCount = pageCount;
            _checkedPage = checkedPageIndex;
        }

        private void DisposeColours()
        {
            _checkedPen?.Dispose();
            _uncheckedPen?.Dispose();
            _checkedBrush?.Dispose();
            _uncheckedBrush?.Dispose();
        }

        private void DrawChecked(float x, float y, float r)
        {
            DrawPoint(_checkedPen, _checkedBrush, x, y, r);
        }  
        
        private void DrawUnchecked(float x, float y, float r)
        {
            DrawPoint(_uncheckedPen, _uncheckedBrush, x, y, r);
        }

        private void DrawPoint(Pen pen, Brush brush, float x, float y, float r)
        {
            // Fills first and then outlines, both within the square of side 2r centred on (x, y).
            _graphics.FillEllipse(brush, x - r, y - r, r + r, r + r);
            _graphics.DrawEllipse(pen, x - r, y - r, r + r, r + r);
        }

        private void SimplePageIndicator_Paint(object sender, PaintEventArgs e)
        {
            if (_pageCount <= 0)
                return;

            _graphics = e.Graphics;
            _graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // These are integer divisions. For the default 122x32 size with three pages, radius is
            // 4, y is 16 and gap is 30, so the dots sit at x 30, 60 and 90 with equal space at
            // both ends.
            var radius = this.Height / 8;
            var y = this.Height / 2;
            var gap = this.Width / (_pageCount + 1);
            for (var i = 0 ; i < _pageCount ; i++)
            {
                var x = gap * (i + 1);
                if (i == _checkedPage)
                    DrawChecked(x, y, radius);
                else
                    DrawUnchecked(x, y, radius);
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                // Adds an extended window style bit to the base parameters used when the window
                // handle is created.
                cp.ExStyle |= 0x20;
                return cp;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
                DisposeColours();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "SimplePageIndicator";
            this.Size = new System.Drawing.Size(122, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SimplePageIndicator_Paint);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
    }
}
