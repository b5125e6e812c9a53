using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using DotWrapper.Utils;

namespace DotWrapper
{
    public class FrmConfigurationErrorPage : Form
    {
        #region Constructor

        public FrmConfigurationErrorPage()
        {
        }

        #endregion Constructor
    }
}
