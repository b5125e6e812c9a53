using System;
using System.Drawing;
using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Professional;

namespace DotWrapper.Components
{
    /// <summary>
    /// The base of every page that FormPageManager shows inside the main window.
    /// </summary>
    public class DotForm : Form
    {
        public DotForm()
        {
            this.Shown += this.OnShown;
        }

        /// <summary>
        /// Dragging a page's background moves the main window.
        /// </summary>
        protected virtual void BackgroundMouseDown(object sender, MouseEventArgs e)
        {
            Control control = sender as Control;
            Form window = Launching.Launcher.mainForm;
            if (control == null || window == null || e.Button != MouseButtons.Left) return;
            Point start = Cursor.Position;
            Point origin = window.Location;
            MouseEventHandler move = null;
            move = delegate(object s, MouseEventArgs a)
            {
                if (a.Button != MouseButtons.Left)
                {
                    control.MouseMove -= move;
                    return;
                }
                window.Location = new Point(origin.X + Cursor.Position.X - start.X, origin.Y + Cursor.Position.Y - start.Y);
            };
            control.MouseMove += move;
        }

        protected virtual void QuitButtonClick(object sender, EventArgs e)
        {
            CloseForm(sender, new FormClosingEventArgs(CloseReason.UserClosing, false));
        }

        protected virtual void OnShown(object sender, EventArgs e)
        {
        }

        protected virtual void CloseForm(object sender, FormClosingEventArgs e)
        {
            Launching.Launcher.mainForm.Close();
            ZenveNoManager.GetManager().FinalizeInstaller(false);
        }

        protected virtual void NextPage(object sender, EventArgs e)
        {
            FormPageManager.GetManager().LoadNextForm();
        }
    }
}
