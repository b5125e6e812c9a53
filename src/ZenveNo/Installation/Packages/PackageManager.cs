using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Configuration;
using ZenveNo.Installation.Events;
using ZenveNo.Installation.WinForm;
using ZenveNo.UILayouts.ProductLayouts;

namespace ZenveNo.Installation.Packages
{
    /// <summary>
    /// One product to install: it downloads the product's file, runs it, and tells its state
    /// changes and outcome through its events.
    /// </summary>
    public class InstallationPackage
    {
        public enum State { Pending, Downloading, DownloadEnd, Running, RunEnd, Skipped, Discard, Error }

        public delegate void EventDelegate(Dictionary<string, string> parameters);

        public ProductSettings ProdSettings;
        public State InstallationState { get; private set; }
        public string DownloadLink;

        /// <summary>True when the package may run as soon as it is downloaded.</summary>
        internal bool RunWhenDownloaded;
        /// <summary>Set when the user quits: the quit report then skips the slower debug values.</summary>
        internal bool HasUserQuit;
        /// <summary>The downloaded file.</summary>
        internal DownloadedFile LocalFile;
        /// <summary>The exit code of the run.</summary>
        internal int ExitCode;
        /// <summary>How long the run took, in milliseconds.</summary>
        internal long RunMilliseconds;

        private string _discardReason = "";
        private string _commandLine = "";
        /// <summary>The product's events: each trigger state with the call it makes.</summary>
        private readonly List<KeyValuePair<string, Action>> _events = new List<KeyValuePair<string, Action>>();

        public event Action<State> OnChangeState;
        public event Action OnInstallSuccess;
        public event Action OnUserQuit;
        /// <summary>The install failed, with an error code and message.</summary>
        public event Action<int, string> OnInstallFailed;

        public InstallationPackage(ProductSettings settings)
        {
            ProdSettings = settings;
            foreach (XmlNode node in settings.StaticData.SelectNodes("Event"))
            {
                var parameters = new Dictionary<string, string>();
                foreach (XmlNode param in node.SelectNodes("Param"))
                {
                    parameters[XmlParser.GetStringValue(param, "key")] = XmlParser.GetStringValue(param, "value");
                }
                string trigger = XmlParser.GetStringValue(node, "trigger");
                EventDelegate eventDelegate = AttachEventDelegate(XmlParser.GetStringValue(node, "name"), trigger, parameters);
                if (eventDelegate != null) _events.Add(new KeyValuePair<string, Action>(trigger, () => eventDelegate(parameters)));
            }
        }

        /// <summary>
        /// A product event dispatches the installer event of its name when its trigger state comes.
        /// </summary>
        protected virtual EventDelegate AttachEventDelegate(string name, string trigger, Dictionary<string, string> parameters)
        {
            return p => EventManager.GetManager().DispatchEvent(name, this);
        }

        /// <summary>The product's name.</summary>
        internal string GetProductName()
        {
            return ProdSettings.Name;
        }

        /// <summary>Why the package was discarded; empty when a requirement was unfulfilled.</summary>
        internal string GetDiscardReason()
        {
            return _discardReason;
        }

        /// <summary>The hash of the downloaded file.</summary>
        internal string GetFileHash()
        {
            return LocalFile == null ? "" : LocalFile.Hash();
        }

        /// <summary>The command line that was run.</summary>
        internal string GetCommandLine()
        {
            return _commandLine;
        }

        /// <summary>
        /// Lets a package that waits for the first download run; runs it when it is downloaded.
        /// </summary>
        internal bool AllowRun(object sender, EventArgs e)
        {
            RunWhenDownloaded = true;
            if (InstallationState == State.DownloadEnd) Run();
            return true;
        }

        private void SetState(State state)
        {
            InstallationState = state;
            var handler = OnChangeState;
            if (handler != null) handler(state);
            foreach (KeyValuePair<string, Action> productEvent in _events)
            {
                if (productEvent.Key == state.ToString()) productEvent.Value();
            }
        }

        private void Fail(int code, string message)
        {
            var handler = OnInstallFailed;
            if (handler != null) handler(code, message);
        }

        internal bool IsFinal
        {
            get { return InstallationState == State.RunEnd || InstallationState == State.Skipped || InstallationState == State.Discard; }
        }

        /// <summary>
        /// Downloads the file from the first of the product's URLs that answers.
        /// </summary>
        internal bool Download(string folder)
        {
            SetState(State.Downloading);
            string error = "no download URL";
            foreach (string url in ProdSettings.DownloadURLs)
            {
                try
                {
                    string path = Path.Combine(folder, Path.GetFileName(new Uri(url).LocalPath));
                    using (var client = new WebClient()) client.DownloadFile(url, path);
                    DownloadLink = url;
                    LocalFile = new DownloadedFile(path);
                    SetState(State.DownloadEnd);
                    return true;
                }
                catch (Exception ex)
                {
                    if (!(ex is WebException || ex is UriFormatException || ex is NotSupportedException)) throw;
                    error = ex.Message;
                }
            }
            SetState(State.Error);
            Fail(1, error);
            return false;
        }

        internal bool Run()
        {
            SetState(State.Running);
            try
            {
                string path = LocalFile.Path;
                if (Environment.OSVersion.Platform == PlatformID.Unix) Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
                _commandLine = (path + " " + ProdSettings.Arguments).Trim();
                var watch = Stopwatch.StartNew();
                using (Process process = Process.Start(new ProcessStartInfo(path, ProdSettings.Arguments) { UseShellExecute = false }))
                {
                    process.WaitForExit();
                    ExitCode = process.ExitCode;
                }
                RunMilliseconds = watch.ElapsedMilliseconds;
            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                SetState(State.Error);
                Fail(2, ex.Message);
                return false;
            }
            SetState(State.RunEnd);
            if (ExitCode != 0)
            {
                Fail(ExitCode, "exit code " + ExitCode);
                return false;
            }
            var handler = OnInstallSuccess;
            if (handler != null) handler();
            return true;
        }

        internal void Skip()
        {
            SetState(State.Skipped);
        }

        internal void Discard(string reason)
        {
            _discardReason = reason;
            SetState(State.Discard);
        }

        internal void UserQuit()
        {
            HasUserQuit = true;
            var handler = OnUserQuit;
            if (handler != null && !IsFinal) handler();
        }

        internal class DownloadedFile
        {
            public readonly string Path;

            public DownloadedFile(string path)
            {
                Path = path;
            }

            /// <summary>The file's size in bytes.</summary>
            public long Size()
            {
                return new FileInfo(Path).Length;
            }

            public string Hash()
            {
                using (var md5 = System.Security.Cryptography.MD5.Create())
                using (var stream = File.OpenRead(Path))
                {
                    return string.Concat(md5.ComputeHash(stream).Select(b => b.ToString("x2")));
                }
            }
        }
    }

    /// <summary>
    /// Installs the configured products: every mandatory one and every optional one that the
    /// user accepted, in the configuration's order, on a worker thread.
    /// </summary>
    public class PackageManager
    {
        protected Dictionary<string, InstallationPackage> _packageDictionary = new Dictionary<string, InstallationPackage>();
        /// <summary>The offers' layout manager.</summary>
        internal ProductLayoutManager LayoutManager;
        private Thread _worker;
        private volatile bool _quit;

        public PackageManager()
        {
            ProgressBarUpdater.OnRetry += Activate;
        }

        public virtual InstallationPackage CreatePackage(ProductSettings settings)
        {
            return new InstallationPackage(settings);
        }

        internal virtual int Initialize()
        {
            int maxOptional, maxConfirmed, maxDeclined;
            SetOptionalProductsFlowLimitations(out maxOptional, out maxConfirmed, out maxDeclined);
            LayoutManager.SetFlowLimitations(maxOptional, maxConfirmed, maxDeclined);
            foreach (ProductSettings settings in ConfigParser.GetConfig().GetProductsSettings())
            {
                _packageDictionary[settings.Name] = CreatePackage(settings);
            }
            return _packageDictionary.Count;
        }

        protected virtual void SetOptionalProductsFlowLimitations(out int maxOptional, out int maxConfirmed, out int maxDeclined)
        {
            maxOptional = maxConfirmed = maxDeclined = int.MaxValue;
        }

        /// <summary>
        /// Starts the installation, or resumes it after a failed download; does nothing while it runs.
        /// </summary>
        public void Activate()
        {
            lock (_packageDictionary)
            {
                if (_quit || (_worker != null && _worker.IsAlive)) return;
                _worker = new Thread(Install) { IsBackground = true };
                _worker.Start();
            }
        }

        internal void Install()
        {
            List<InstallationPackage> packages = _packageDictionary.Values.ToList();
            string folder = KnownFolders.GetPath(KnownFolder.Downloads);
            Directory.CreateDirectory(folder);
            int steps = 0;
            foreach (InstallationPackage package in packages)
            {
                if (_quit) return;
                string name = package.ProdSettings.Name;
                if (package.InstallationState == InstallationPackage.State.Pending)
                {
                    if (package.ProdSettings.IsOptional && !LayoutManager.WasShown(name)) package.Discard("not offered");
                    else if (package.ProdSettings.IsOptional && !LayoutManager.IsAccepted(name)) package.Skip();
                    else if (package.ProdSettings.DownloadURLs.Count == 0) package.Discard("no download URL");
                    else if (!package.ProdSettings.PreInstall.IsFulfilled()) package.Discard("");
                }
                if (package.InstallationState == InstallationPackage.State.Pending || package.InstallationState == InstallationPackage.State.Error)
                {
                    ProgressBarUpdater.Update(ProgressEventArgs.PROGRESS, steps * 50 / packages.Count, name);
                    if (!package.Download(folder))
                    {
                        ProgressBarUpdater.Update(ProgressEventArgs.ERROR, steps * 50 / packages.Count, name);
                        return;
                    }
                }
                steps++;
                if (package.InstallationState == InstallationPackage.State.DownloadEnd && package.RunWhenDownloaded && !RunPackage(package, steps, packages.Count)) return;
                steps++;
            }
            foreach (InstallationPackage package in packages.Where(p => p.InstallationState == InstallationPackage.State.DownloadEnd))
            {
                if (!RunPackage(package, steps, packages.Count)) return;
            }
            ProgressBarUpdater.Update(ProgressEventArgs.FINISHED, 100, "");
        }

        /// <summary>
        /// A mandatory product that fails to run ends the installation with the "Exit" event.
        /// </summary>
        private bool RunPackage(InstallationPackage package, int steps, int count)
        {
            ProgressBarUpdater.Update(ProgressEventArgs.PROGRESS, steps * 50 / count, package.ProdSettings.Name);
            if (package.Run() || package.ProdSettings.IsOptional) return true;
            EventManager.GetManager().DispatchEvent("Exit", this);
            return false;
        }

        /// <summary>
        /// The user quits: the work stops and each package that has not ended hears OnUserQuit.
        /// </summary>
        public void Quit()
        {
            _quit = true;
            foreach (InstallationPackage package in _packageDictionary.Values) package.UserQuit();
        }
    }
}
