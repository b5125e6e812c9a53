using System.Windows.Forms;
using ZenveNo.UILayouts.ProductLayouts;

namespace ZenveNo.Installation.WinForm
{
    /// <summary>
    /// Gives FormPageManager the page for each page name.
    /// </summary>
    public interface IFormPageBinder
    {
        Form GetFormPage(string name, FrmParent parent);

        void SetProductLayouts(ProductLayoutManager pm);
    }
}
