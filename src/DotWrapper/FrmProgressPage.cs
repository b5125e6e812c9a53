using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;

namespace DotWrapper
{
    public class FrmProgressPage : Form
    {
    }
}
