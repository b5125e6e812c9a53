using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;
using ZenveNo.Installation.Configuration;
using System.Web;
using Microsoft.VisualBasic.FileIO;
using System.Web.Hosting;
using ZenveNo.Installation;
using ZenveNo.Professional;

namespace DotWrapper
{
    public class FrmFinishPage : Form
    {

    }
}
