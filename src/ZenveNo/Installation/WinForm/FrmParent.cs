using System.Drawing;
using System.Windows.Forms;

namespace ZenveNo.Installation.WinForm
{
    /// <summary>
    /// The installer's one window; the current page lives in pnlContent.
    /// </summary>
    public class FrmParent : Form
    {
        public Panel pnlContent;

        public FrmParent()
        {
            pnlContent = new Panel { Dock = DockStyle.Fill, Margin = new Padding(0) };
            Controls.Add(pnlContent);
            ClientSize = new Size(600, 460);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Text = "Torviren Setup";
        }
    }
}
