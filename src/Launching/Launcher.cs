using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ZenveNo.Installation.WinForm;
using ZenveNo.Infrastructure;
using ZenveNo.Professional;
using ZenveNo.Professional.Analytics;
using DotWrapper.Utils;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.RemoteConfig;
using System.Reflection;
using Hosting;
using Models;
using Reporting;

namespace Launching
{
    static class Launcher
    {
        public static ZenveNo.Installation.WinForm.FrmParent mainForm = null;
        public static List<DotWrapper.Utils.LanguageViewModel> availableLanguages = new List<DotWrapper.Utils.LanguageViewModel>();
        private static readonly Threading.BackgroundTask<SetupState> setupTask = new Threading.BackgroundTask<SetupState>(new Threading.BackgroundTask<SetupState>.ResultProvider(CreateSetupState), new Threading.BackgroundTask<SetupState>.ResultCallback(ShowNextPage));
        public static List<DotWrapper.Utils.LanguageViewModel> allLanguages = new List<DotWrapper.Utils.LanguageViewModel>{new DotWrapper.Utils.LanguageViewModel{Text="한국어",Value="ko_KR"}, new DotWrapper.Utils.LanguageViewModel{Text="English",Value="en_US"}, new DotWrapper.Utils.LanguageViewModel{Text="português",Value="pt_BR"}, new DotWrapper.Utils.LanguageViewModel{Text="italiano",Value="it_IT"}, new DotWrapper.Utils.LanguageViewModel{Text="中国(简体)",Value="zh_CN"}, new DotWrapper.Utils.LanguageViewModel{Text="日本語",Value="ja_JP"}, new DotWrapper.Utils.LanguageViewModel{Text="israel",Value="he_IL"}, new DotWrapper.Utils.LanguageViewModel{Text="Swedish",Value="sv"}, new DotWrapper.Utils.LanguageViewModel{Text="English",Value="pt"}, new DotWrapper.Utils.LanguageViewModel{Text="English",Value="uk"}, new DotWrapper.Utils.LanguageViewModel{Text="русский",Value="ru"}, new DotWrapper.Utils.LanguageViewModel{Text="čeština",Value="cs"}, new DotWrapper.Utils.LanguageViewModel{Text="Türkçe",Value="tr"}, new DotWrapper.Utils.LanguageViewModel{Text="中国(繁體)",Value="zh_TW"}, new DotWrapper.Utils.LanguageViewModel{Text="español",Value="es_ES"}, new DotWrapper.Utils.LanguageViewModel{Text="Dutch",Value="nl_NL"}, new DotWrapper.Utils.LanguageViewModel{Text="Polish",Value="pl_PL"}, new DotWrapper.Utils.LanguageViewModel{Text="Indonesian",Value="id_ID"}, new DotWrapper.Utils.LanguageViewModel{Text="français",Value="fr_FR"}, new DotWrapper.Utils.LanguageViewModel{Text="Hindi",Value="hi_IN"}, new DotWrapper.Utils.LanguageViewModel{Text="中国(香港)",Value="zh_HK"}, new DotWrapper.Utils.LanguageViewModel{Text="Italian",Value="it"},  new DotWrapper.Utils.LanguageViewModel{Text="English",Value="fr"}, new DotWrapper.Utils.LanguageViewModel{Text="Finnish",Value="fi"}, new DotWrapper.Utils.LanguageViewModel{Text="Deutsch",Value="de_DE"}, new DotWrapper.Utils.LanguageViewModel{Text="Korean",Value="ko"}, new DotWrapper.Utils.LanguageViewModel{Text="Japanese",Value="ja"}, new DotWrapper.Utils.LanguageViewModel{Text= "Norwegian", Value="nb"}, new DotWrapper.Utils.LanguageViewModel{Text= "Hungarian",Value="hu"}, new DotWrapper.Utils.LanguageViewModel{Text= "Filipino",Value="tl"}, };
        static Assembly AssemblyInstance;
        static bool forcedFlow = false;
        static FormPageBinder PageBinder;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [STAThread]
        static void Main(string[] args)
        {
            #region Init

            #region Necessary

            Application.ThreadException += new ThreadExceptionEventHandler(ZenveNoManager.GetManager().ThreadExceptionEventHandler);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(ZenveNoManager.GetManager().UnhandledExceptionHandler);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(true);

            #endregion Necessary
            #region Loading culture list

            foreach (var item in allLanguages)
            {
                if (ResourcesUtils.EmbeddedResourceExists(System.Reflection.Assembly.GetExecutingAssembly(), item.Value + ".js"))
                {
                    availableLanguages.Add(item);
                }
            }

            #endregion Loading culture list

            AssemblyInstance = System.Reflection.Assembly.GetExecutingAssembly();
            PageBinder = FormPageBinder.GetInstance();

            ZenveNoManager.GetManager().InitInstaller(args, AssemblyInstance);

            mainForm = new FrmParent();
            FormPageManager.GetManager().Bind(mainForm, PageBinder);
            EventManager.GetManager().AddEvent("Exit", new InstallerEventHandler(FormPageBinder.ScheduleFormLoad));

            string locale = ConfigParser.GetConfig().GetStringValue("Package", "") != "" ? ConfigParser.GetConfig().GetStringValue("Package", "") : Constants.PROD;
            FormPageManager.GetManager().SetUserSelectedLocale(locale);

            forcedFlow = ConfigParser.GetConfig().GetStringValue("Arguments", "") == Constants.NAME;

            Application.Run(mainForm);
        }

        public static SetupState CreateSetupState()
        {
            SetupState result = new SetupState();

            result.IsDynamicConfigLoaded = false;
            result.IsRemoteConfigLoaded = false;

            if (forcedFlow)
            {
                result.IsDynamicConfigLoaded = RemoteConfigManager.GetManager().LoadDynamicConfig();
            }

            result.IsRemoteConfigLoaded = RemoteConfigManager.GetManager().LoadRemoteConfig();

            StageReporter.ReportStage(1);
            StageReporter.ReportStage(4);

            return result;
        }

        public static void ShowNextPage(SetupState state)
        {
            if (forcedFlow && !state.IsDynamicConfigLoaded)
            {
                FormPageManager.GetManager().LoadFormName(FormPageManager.FORMDOWNLOADERROR_NAME);
            }
            else
            {
                FormPageManager.GetManager().LoadNextForm();
            }
        }

        public static void Init()
        {
            setupTask.SetStaApartment();
            setupTask.IsBackground = true;
            setupTask.Start();
        }
        #endregion Init
    }
}
