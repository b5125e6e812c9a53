using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using DotWrapper.Utils;

namespace DotWrapper
{
    public class FrmDownloadErrorPage : Form
    {
        #region Constructor

        public FrmDownloadErrorPage()
        {
        }

        #endregion Constructor
    }
}
