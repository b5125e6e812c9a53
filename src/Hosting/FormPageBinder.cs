/*
 * Builds the installer's page forms on request, keyed by the page-name constants on
 * FormPageManager. One shared binder comes from GetInstance, so the fields it keeps carry over
 * from call to call. GetFormPage creates a new form for each request and remembers the optional
 * page, which SetProductLayouts later styles with a product layout. ScheduleFormLoad asks the main
 * form, through its PerformSafely, to load the download-error page.
 */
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
        /// <summary>
        /// Set only when GetFormPage builds the optional page; until then SetProductLayouts does
        /// nothing.
        /// </summary>
        DotWrapper.FrmOptionalPage optionalPage = null;
        /// <summary>
        /// Holds the last form built, so a name that matches no branch returns the previous page,
        /// or null before any page exists.
        /// </summary>
        Form form = null;
        static FormPageBinder instance;
        /// <summary>
        /// Lazily creates the single binder on first call; later calls get the same object and its
        /// remembered optional page.
        /// </summary>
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
            if (name == FormPageManager.FORMSPLASH_NAME)
            {
                form = new FrmLoadingPage();
            }
            else if (name == FormPageManager.FORMWELCOME_NAME)
            {
                form = new FrmWelcomePage();
            }
            else if (name == FormPageManager.FORMOPTIONAL_NAME)
            {
                form = new DotWrapper.FrmOptionalPage();
                // A typed reference is kept so ApplyProductLayout can be reached after the form is
                // handed out.
                optionalPage = (DotWrapper.FrmOptionalPage)form;
            }
            else if (name == FormPageManager.FORMPROGRESS_NAME)
            {
                form = new FrmProgressPage();
            }
            else if (name == FormPageManager.FORMFINISH_NAME)
            {
                form = new FrmFinishPage();
            }
            else if (name == FormPageManager.FORMDOWNLOADERROR_NAME)
            {
                form = new FrmDownloadErrorPage();
            }
            else if (name == FormPageManager.FORMCONFIGURATIONERROR_NAME)
            {
                form = new FrmConfigurationErrorPage();
            }
            return form;
        }

        /// <summary>
        /// Has an effect only after GetFormPage has built the optional page, and applies to the
        /// most recent one.
        /// </summary>
        public void SetProductLayouts(ProductLayoutManager pm)
        {
            if (optionalPage != null)
            {
                optionalPage.ApplyProductLayout(pm);
            }
        }

        /// <summary>
        /// Shaped like an event callback; it queues the switch to the download-error page and
        /// returns true whatever happens.
        /// </summary>
        public static bool ScheduleFormLoad(object sender, EventArgs args)
        {
            Launching.Launcher.mainForm.PerformSafely(() =>
                    FormPageManager.GetManager().LoadFormName(FormPageManager.FORMDOWNLOADERROR_NAME));
            return true;
        }
    }
}
