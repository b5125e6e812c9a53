using ZenveNo;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.WinForm;
using ZenveNo.UILayouts.ProductLayouts;
using System;
using System.Windows.Forms;

namespace Hosting
{
    class FormPageBinder : ZenveNo.Installation.WinForm.IFormPageBinder
    {
        DotWrapper.FrmOptionalPage optionalPage = null;
        Form form = null;
        static FormPageBinder instance;
        public static FormPageBinder GetInstance()
        {
            if (instance == null)
            {
                instance = new FormPageBinder();
            }
            return instance;
        }

        public System.Windows.Forms.Form GetFormPage(string name, ZenveNo.Installation.WinForm.FrmParent parent)
        {
            if (name == StringResources.StringDecoder.tcw3MwkQ4v(0))
            {
                form = new FrmLoadingPage();
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(24))
            {
                form = new FrmWelcomePage();
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(50))
            {
                form = new DotWrapper.FrmOptionalPage();
                optionalPage = (DotWrapper.FrmOptionalPage)form;
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(78))
            {
                form = new FrmProgressPage();
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(106))
            {
                form = new FrmFinishPage();
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(130))
            {
                form = new FrmDownloadErrorPage();
            }
            else if (name == StringResources.StringDecoder.tcw3MwkQ4v(168))
            {
                form = new FrmConfigurationErrorPage();
            }
            return form;
        }

        public void SetProductLayouts(ProductLayoutManager pm)
        {
            if (optionalPage != null)
            {
                optionalPage.ApplyProductLayout(pm);
            }
        }

        public static bool ScheduleFormLoad(object sender, EventArgs args)
        {
            Launching.Launcher.mainForm.PerformSafely(() =>
                    FormPageManager.GetManager().LoadFormName(StringResources.StringDecoder.tcw3MwkQ4v(130)));
            return true;
        }
    }
}
