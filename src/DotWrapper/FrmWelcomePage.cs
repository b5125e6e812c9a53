using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;
using ZenveNo.Professional.RemoteConfig;

namespace DotWrapper
{
    public class FrmWelcomePage : Form
    {

    }
}
