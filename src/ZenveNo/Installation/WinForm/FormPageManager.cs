using System;
using System.Windows.Forms;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional;

namespace ZenveNo.Installation.WinForm
{
    /// <summary>
    /// Shows the installer's pages one after another in the main window's pnlContent.
    /// </summary>
    public class FormPageManager
    {
        public static readonly string FORMSPLASH_NAME = StringResources.StringDecoder.GetString(0);
        public static readonly string FORMWELCOME_NAME = StringResources.StringDecoder.GetString(24);
        public static readonly string FORMOPTIONAL_NAME = StringResources.StringDecoder.GetString(50);
        public static readonly string FORMPROGRESS_NAME = StringResources.StringDecoder.GetString(78);
        public static readonly string FORMFINISH_NAME = StringResources.StringDecoder.GetString(106);
        public static readonly string FORMDOWNLOADERROR_NAME = StringResources.StringDecoder.GetString(130);
        public static readonly string FORMCONFIGURATIONERROR_NAME = StringResources.StringDecoder.GetString(168);

        /// <summary>The order of LoadNextForm.</summary>
        private static readonly string[] PageOrder = { FORMSPLASH_NAME, FORMWELCOME_NAME, FORMOPTIONAL_NAME, FORMPROGRESS_NAME, FORMFINISH_NAME };

        private static readonly FormPageManager _instance = new FormPageManager();
        private FrmParent _parent;
        private IFormPageBinder _binder;
        private int _pageIndex = -1;

        public Form CurrentForm { get; private set; }

        public static FormPageManager GetManager()
        {
            return _instance;
        }

        /// <summary>
        /// Once the window is shown, its first page loads: the loading page, or the
        /// configuration-error page when the configuration is not valid.
        /// </summary>
        public void Bind(FrmParent parent, IFormPageBinder binder)
        {
            _parent = parent;
            _binder = binder;
            _parent.Shown += delegate
            {
                LoadFormName(ZenveNoManager.GetManager().IsConfigValid ? FORMSPLASH_NAME : FORMCONFIGURATIONERROR_NAME);
            };
        }

        public void SetUserSelectedLocale(string locale)
        {
            ConfigParser.GetConfig().LocaleCode = locale;
        }

        public void LoadNextForm()
        {
            if (_pageIndex + 1 < PageOrder.Length) LoadFormName(PageOrder[_pageIndex + 1]);
        }

        public void LoadFormName(string name)
        {
            _parent.PerformSafely(() => ShowForm(name));
        }

        private void ShowForm(string name)
        {
            Form form = _binder.GetFormPage(name, _parent);
            if (name == FORMOPTIONAL_NAME) _binder.SetProductLayouts(ZenveNoManager.GetManager().LayoutManager);
            int index = Array.IndexOf(PageOrder, name);
            if (index >= 0) _pageIndex = index;
            form.TopLevel = false;
            form.Location = System.Drawing.Point.Empty;
            Form previous = CurrentForm;
            CurrentForm = form;
            _parent.pnlContent.Controls.Add(form);
            form.Show();
            _parent.ClientSize = form.Size;
            form.BringToFront();
            if (previous != null && previous != form)
            {
                _parent.pnlContent.Controls.Remove(previous);
                previous.Dispose();
            }
        }
    }
}
