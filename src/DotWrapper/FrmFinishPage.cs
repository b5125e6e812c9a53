using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.WinForm.Cache;
using DotWrapper.Utils;
using ZenveNo.Installation.Base;
using ZenveNo.Download;
using ZenveNo.Installation.Configuration;
using ZenveNo.Processes;
using ZenveNo.Processes.NativeModel;
using ZenveNo.Software;
using System.Web;
using ZenveNo.Upgradation;
using Microsoft.VisualBasic.FileIO;
using System.Web.Hosting;
using ZenveNo.Installation;
using ZenveNo.Professional.Telemetry;
using ZenveNo.Professional.Installation;
using ZenveNo.Professional;
using ZenveNo.Professional.Installation.Models;

namespace DotWrapper
{
    public class FrmFinishPage : Form
    {

    }
}
