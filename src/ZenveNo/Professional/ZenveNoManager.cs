using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.Analytics;
using ZenveNo.Professional.Packages;
using ZenveNo.UILayouts.ProductLayouts;

namespace ZenveNo.Professional
{
    /// <summary>
    /// The installer's core: it loads the configuration, holds the package and layout managers
    /// and ends the run.
    /// </summary>
    public class ZenveNoManager
    {
        private static readonly ZenveNoManager _instance = new ZenveNoManager();
        private PackageManagerPro _packageManager;
        private bool _initialized;

        public bool IsConfigValid { get; private set; }

        public static ZenveNoManager GetManager()
        {
            return _instance;
        }

        /// <summary>
        /// Reads the command line into the configuration entry "Arguments", then validates the
        /// configuration and, when it is valid, creates the managers and the analytics.
        /// </summary>
        public void InitInstaller(string[] args, Assembly assembly)
        {
            ResourcesUtils.libraryAssembly = assembly;
            ConfigParser config = ConfigParser.GetConfig();
            config.SetStringValue("Arguments", string.Join(" ", args));
            IsConfigValid = config.Validate();
            if (!IsConfigValid) return;
            _packageManager = new PackageManagerPro { LayoutManager = new ProductLayoutManager(config.GetProductsSettings()) };
            AnalyticsManager.GetManager();
        }

        /// <summary>
        /// The packages are made on first use, once the remote and dynamic configuration are in.
        /// </summary>
        private PackageManagerPro Packages
        {
            get
            {
                lock (this)
                {
                    if (!_initialized && _packageManager != null)
                    {
                        _initialized = true;
                        _packageManager.Initialize();
                    }
                    return _packageManager;
                }
            }
        }

        internal ProductLayoutManager LayoutManager
        {
            get { return Packages == null ? null : Packages.LayoutManager; }
        }

        public void Activate()
        {
            Packages.Activate();
        }

        /// <summary>
        /// Ends the run: a quit (not completed) reaches the packages that have not ended, sends
        /// in flight are awaited, and the program exits.
        /// </summary>
        public void FinalizeInstaller(bool completed)
        {
            if (Packages != null)
            {
                if (!completed) Packages.Quit();
                AnalyticsManager.GetManager().FinalizeReports();
            }
            Application.Exit();
        }

        /// <summary>An exception on the UI thread is logged and the installer goes on.</summary>
        public void ThreadExceptionEventHandler(object sender, ThreadExceptionEventArgs e)
        {
            Console.Error.WriteLine(e.Exception);
        }

        /// <summary>An exception elsewhere is logged before the runtime ends the program.</summary>
        public void UnhandledExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            Console.Error.WriteLine(e.ExceptionObject);
        }
    }
}
