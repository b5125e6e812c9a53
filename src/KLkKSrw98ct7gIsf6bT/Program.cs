using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenveNo.Professional;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using ZenveNo.Installation;
using ZenveNo.Installation.Configuration;
using GN1LnKT5NowjAnu74J;
using ZenveNo.Professional.Analytics;
using KRhIXdwHkjFMCC6fAYv;
using DotWrapper.Utils;
using ZenveNo.Professional.RemoteConfig;

namespace KLkKSrw98ct7gIsf6bT
{
    static class Program
    {
        /// <summary>
        /// Assigned in Main before InitInstaller receives it, so it is null until that point in
        /// startup.
        /// </summary>
        private static System.Reflection.Assembly executingAssembly = null;

        /// <summary>
        /// The single top-level window; FormPageManager is bound to it before Application.Run shows
        /// it.
        /// </summary>
        public static ZenveNo.Installation.WinForm.FrmParent MainForm = null;
        private static InstallerHost installerHost = null;

        /// <summary>
        /// Filled once in Main, keeping only the entries of AvailableLanguages whose resource is
        /// embedded in this assembly; order follows AvailableLanguages.
        /// </summary>
        public static List<DotWrapper.Utils.LanguageViewModel> SelectedLanguages = new System.Collections.Generic.List<DotWrapper.Utils.LanguageViewModel>();

        /// <summary>
        /// Candidate languages; an entry here is offered only if its embedded resource exists, so
        /// adding a language needs both an entry and a resource.
        /// </summary>
        public static List<DotWrapper.Utils.LanguageViewModel> AvailableLanguages = new System.Collections.Generic.List<DotWrapper.Utils.LanguageViewModel>()
        {
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1940876000 ^ 1940874262),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1905422861 ^ -1905425711)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1020454849 ^ -1020455147),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1187954244 ^ -1187950972)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(-315345667)) ^ 315343939),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-903326110 ^ -903325396)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-348913419 ^ -348909661),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-843159842 << 2 ^ 922326034)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1618450978 ^ -1618449748),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-598282718 ^ 598285915)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(816804824 ^ 816806998),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1905422861 ^ -1905425573)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(955889494 ^ 955889910),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(2109612481 ^ 2109615731)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1328551528 ^ -1328552414),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-843906173 ^ -843903915)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(64120485 ^ 64121211),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-1314348813 ^ 1314345214)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1320009219 ^ 1320006137),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-429205319 ^ -429209423)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-219537300 - 2142014851) ^ 1933411065),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1618450978 ^ -1618446862)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-535161939 >> 6 ^ -8357766),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-71569719 >> 5 ^ -2240722)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(190969441 ^ -177595501 ^ -32768622),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(2109612481 ^ 2109616565)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(569710591 + 1420708696) ^ 1990423339),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~1202854176 ^ -1202850215)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(-1662119767)) ^ 1662123993),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(-920353766)) ^ 920349566)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(783816076 ^ 783811884),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(803452425 ^ 803448503)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1187954244 ^ -1187950214),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(-315345667)) ^ 315349981)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(1155736048)) ^ -1155739914),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(1724500600)) ^ -1724504708)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1746557471 ^ -1746553571),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-128467329 ^ -128471183)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1442700079 ^ -1442695737),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-598282718 ^ 598278389)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(359887133 << 2 ^ 1439552836),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-598282718 ^ 598278299)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-1162738370 ^ 1162734479),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1189406113 ^ -1189410047)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-2133877572 ^ -2133881382),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~755799374 ^ -755794999)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(660649526 >> 3 ^ 82577222),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1426772083 >> 1 ^ 713390507)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(753365631 ^ 753361893),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1790898856 ^ 1790894852)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(~-1262382825 ^ 1262387036),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(531286423 ^ 531290199)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1870904120 ^ 1870899952),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(1849658555 - -1441250349) ^ -1004054216)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1532777209 ^ 1532773153),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(531286423 ^ 531290213)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(688836424 ^ -131446340 ^ -786131186),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-89443539 ^ -89448129)
            },
            new DotWrapper.Utils.LanguageViewModel()
            {
                Text = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(753365631 ^ 753360997),
                Value = PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(1046329210 - -1615926944) ^ -1632707528)
            }
        };

		/// <summary>
		/// Set in Main from configuration before the form runs; read by CreateSetupConfig and
		/// NavigateAfterSetup, so neither gives a dynamic-config result if it runs before Main sets
		/// it.
		/// </summary>
		private static bool useDynamicConfig = false;

        /// <summary>
        /// Pairs the work that builds the SetupConfig with the navigation that consumes it; Init
        /// triggers the step.
        /// </summary>
        private static readonly sbVjt62G2kaaw2YJ9Pn.StepDefinition<SetupConfig> setupStep = new sbVjt62G2kaaw2YJ9Pn.StepDefinition<SetupConfig>(
            new sbVjt62G2kaaw2YJ9Pn.StepDefinition<SetupConfig>.ResultProvider(CreateSetupConfig),
            new sbVjt62G2kaaw2YJ9Pn.StepDefinition<SetupConfig>.ResultCallback(NavigateAfterSetup));

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for dialogs and the
        /// clipboard.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Handlers are attached before any form exists, so errors during startup also reach
            // the installer framework.
            Application.ThreadException += ZenveNo.Professional.ZenveNoManager.GetManager().ThreadExceptionEventHandler;
            // CatchException sends UI-thread exceptions to ThreadException instead of ending the
            // process; it must be set before the first window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Covers exceptions on non-UI threads, which ThreadException does not receive.
            AppDomain.CurrentDomain.UnhandledException += ZenveNo.Professional.ZenveNoManager.GetManager().UnhandledExceptionHandler;
            Application.EnableVisualStyles();
            // Must be called before any control is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(true);

          
            foreach (DotWrapper.Utils.LanguageViewModel languageViewModel in Program.AvailableLanguages)
            {
                // The resource name is the language Value plus a fixed suffix; a language with no
                // matching resource is silently left out.
                if (ZenveNo.Infrastructure.ResourcesUtils.EmbeddedResourceExists(System.Reflection.Assembly.GetExecutingAssembly(), languageViewModel.Value + PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(629212594 ^ 629214152)))
                {
                    Program.SelectedLanguages.Add(languageViewModel);
                }
            }

            executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();

            // Created before InitInstaller and before the page manager is bound, which takes this
            // host.
            installerHost = InstallerHost.GetInstance();

            // Command-line arguments and this assembly go to the framework before configuration is
            // read below, so the config lookups depend on this call.
            ZenveNo.Professional.ZenveNoManager.GetManager().InitInstaller(args, executingAssembly);

            MainForm = new ZenveNo.Installation.WinForm.FrmParent();

            ZenveNo.Installation.WinForm.FormPageManager.GetManager().Bind(MainForm, installerHost);

            // Registers a handler for a named installer event before the message loop starts, so
            // the event is handled from the first page on.
            ZenveNo.Infrastructure.EventManager.GetManager().AddEvent(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-1696964230 ^ -1696960522), new ZenveNo.Infrastructure.InstallerEventHandler(InstallerHost.ScheduleFormLoad));

            // An empty or missing configured locale falls back to a fixed default; the key is read
            // twice, once to test and once to use.
            string locale = ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1870904120 ^ 1870901292), "") != "" ? ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-(-537736145)) ^ 537737413), "") : PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-32436042 + -1778731855) ^ -1811166257);

            ZenveNo.Installation.WinForm.FormPageManager.GetManager().SetUserSelectedLocale(locale);

            // True only when the configured value equals one specific string exactly; anything
            // else, including missing, leaves dynamic config off.
            useDynamicConfig = ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(-252141324 ^ -252137916), "") == PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(unchecked(-1659548681 + 112238781) ^ -1547312546);
            
            // Blocks until MainForm closes; everything after startup runs from form events.
            Application.Run(MainForm);
        }

        /// <summary>
        /// Both flags start false, so a skipped dynamic load leaves its flag false and
        /// NavigateAfterSetup treats it as not loaded.
        /// </summary>
        public static SetupConfig CreateSetupConfig()
        {
            SetupConfig result = new SetupConfig();
            result.SetIsDynamicConfigLoaded(false);
            result.SetIsRemoteConfigLoaded(false);

            if (useDynamicConfig)
            {
                result.SetIsDynamicConfigLoaded(ZenveNo.Professional.RemoteConfig.RemoteConfigManager.GetManager().LoadDynamicConfig());
            }

            // Remote config is loaded every time, whether or not dynamic config is enabled.
            result.SetIsRemoteConfigLoaded(ZenveNo.Professional.RemoteConfig.RemoteConfigManager.GetManager().LoadRemoteConfig());

            // Progress is recorded only after both loads return, with these two values in this
            // order.
            PZLjJRwMC68mdrBrrvA.ProgressTracker.ReportStage(1);
            PZLjJRwMC68mdrBrrvA.ProgressTracker.ReportStage(4);

            return result;
        }

        /// <summary>
        /// When dynamic config was requested but did not load, jumps to one named form instead of
        /// the next form in sequence.
        /// </summary>
        public static void NavigateAfterSetup(SetupConfig config)
        {
            if (useDynamicConfig && !config.IsDynamicConfigLoaded())
            {
                FormPageManager.GetManager().LoadFormName(PXqjYdIxlOXKuo3TqG0.StringDecoder.GetString(1320009219 ^ 1320009387));
            }
            else
            {
                FormPageManager.GetManager().LoadNextForm();
            }
        }

        public static void Init()
        {
            // Runs the setup step: CreateSetupConfig, then NavigateAfterSetup with its result.
            setupStep.SetStaApartment();
            setupStep.SetIsBackground(true);
            setupStep.Start();
        }
    }
}
