using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using DotWrapper.Utils;
using CustomCheckBox = CustomControl.CheckBox;
using CustomRadioButton = CustomControl.RadioButton;
using ZenveNo.UILayouts.ProductLayouts;
using ZenveNo.Professional.RemoteConfig;
using ZenveNo.Professional.CPA;
using ZenveNo.Processes;

namespace DotWrapper
{
    public class FrmOptionalPage : Form
    {
        internal void ApplyProductLayout(ProductLayoutManager plManager)
        {
        }
    }
}
