using System.Windows.Forms;
using ZenveNo.Installation.WinForm;

namespace DotWrapper
{
    public class FrmSplash : Form
    {
    }
}
