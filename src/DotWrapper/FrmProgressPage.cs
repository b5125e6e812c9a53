using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Installation.WinForm.Cache;
using ZenveNo.Installation.Base;
using ZenveNo.Download;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;

namespace DotWrapper
{
    public class FrmProgressPage : Form
    {
    }
}
