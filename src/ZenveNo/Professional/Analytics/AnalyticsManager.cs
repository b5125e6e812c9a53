/*
 * Keeps one lazily created instance that holds shared key/value parameters: a hashed user id, a
 * start-time session id, configuration values, the file version and the OS name. Report merges
 * these base parameters with the caller's parameters, adds a running message counter, and sends
 * the result through a new AnalyticsClient, which it also keeps in a list. The baseParams
 * dictionary serves as the lock for both itself and that client list. AddBaseParam also copies
 * each value into the configuration's session parameters. FinalizeReports blocks until every
 * stored client reports a DlTime of at least 15000.
 */
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Principal;
using System.Threading;
using System.Diagnostics;
using System.Text;
using System.Linq;

namespace ZenveNo.Professional.Analytics
{
    public class AnalyticsManager
    {
        /// <summary>
        /// Created on the first AddDebugParams call and reused after that. Only the uptime entry is
        /// refreshed on later calls.
        /// </summary>
        private Dictionary<string, string> debugParams;
        private readonly Dictionary<string, string> baseParams;
        private readonly List<AnalyticsClient> clients;
        private readonly string analyticsUrl;
        /// <summary>
        /// Read each time Report runs and passed to that report's client.
        /// </summary>
        internal bool IsEnabled = true;
        private int Counter;

        private static AnalyticsManager _instance;

        public static AnalyticsManager GetManager()
        {
            if (_instance == null)
            {
                _instance = new AnalyticsManager();
            }
            return _instance;
        }


        private AnalyticsManager()
        {
            baseParams = new Dictionary<string, string>();
            // Stores a salted hash of the OS user id instead of the id itself. GetSecKey later
            // reads it under the "id" key.
            AddBaseParam(Parameter.Id, CryptUtils.ComputeHash(OSUtils.UserId(), "<HASH_SALT>"));
            // The session id is the local start time as 17 digits, running from the year down to
            // milliseconds, fixed for the life of the instance.
            AddBaseParam(Parameter.SessionId, DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture));
            // AddParam skips blank values, so a configuration entry that is empty or missing
            // produces no base key.
            AddBaseParam(Parameter.ACNM, ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.ACNM, ""));
            AddBaseParam(Parameter.Product, ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.PRODUCT, ""));
            AddBaseParam(Parameter.ProdCode, ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.PROD_CODE, ""));
            AddBaseParam(Parameter.MainTitle, ConfigParser.GetConfig().GetConfigValue(ConfigConsts.PRODUCT_TITLE, ""));
            AddBaseParam(Parameter.ProdVariant, ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.PRODUCT_VARIANT, ""));
            AddBaseParam(Parameter.Version, AssemblyUtils.GetFileVersion(ResourcesUtils.libraryAssembly));
            AddBaseParam(Parameter.OsVer, HardwareUtils.Instance.OsName());
            analyticsUrl = ConfigParser.GetConfig().GetConfigValue(ConfigConstsPro.URL_ANALYTICS, "");
            clients = new List<AnalyticsClient>();
        }

        /// <summary>
        /// With canOverride false, an existing key keeps its value. Otherwise the old entry is
        /// removed first. A blank value therefore deletes an existing key and adds nothing, because
        /// AddParam ignores blank values. The session parameters still receive the raw, unescaped
        /// value.
        /// </summary>
        public void AddBaseParam(string key, string value, bool canOverride = true)
        {
            lock (baseParams)
            {
                if (!canOverride)
                {
                    if (baseParams.ContainsKey(key))
                    {
                        return;
                    }

                }
                if (baseParams.ContainsKey(key))
                {
                    baseParams.Remove(key);
                }
                AddParam(baseParams, key, value);
                ConfigParser.GetConfig().SessionParams.Set(key, value);
            }
        }


        /// <summary>
        /// Serializes the cached machine facts as JSON into the caller's dictionary under "params".
        /// </summary>
        public void AddDebugParams(Dictionary<string, string> dict)
        {
            if (debugParams == null)
            {
                debugParams = new Dictionary<string, string>();
                AddParam(debugParams, "age", OSUtils.UserAccountAgeInDays().ToString());
                if (HardwareUtils.Instance.LidPresent()) {
                    AddParam(debugParams, "laptop", "1");
                    if (HardwareUtils.Instance.OnBattery()) {
                        AddParam(debugParams, "battery", "1");
                    }
                }
                AddParam(debugParams, "is64", OSUtils.Is64BitOperatingSystem() ? "1":"0");
                // Takes the first three letters of the lowercased parent process name. If there is
                // no parent, the result is null, and the switch falls to the default case, giving
                // mode 5.
                string sParentProc = ProcessUtils.Parent(Process.GetCurrentProcess())?.ProcessName.ToLower().Substring(0,3);
                int execmode;
                // Each of the four known prefixes maps to modes 1 to 4. Any other name maps to 5.
                switch (sParentProc)
                {
                    case "exp":
                        execmode = 1;
                        break;
                    case "dll":
                        execmode = 2;
                        break;
                    case "reg":
                        execmode = 3;
                        break;
                    case "tas":
                        execmode = 4;
                        break;
                    default:
                        execmode = 5;
                        break;
                }
                AddParam(debugParams, "execution_mode", execmode.ToString());
                AddParam(debugParams, "ram_mb", HardwareUtils.Instance.TotalPhysicalRamInMB().ToString());

            }
            // Refreshed on every call, overwriting the previous value in the cache.
            AddParam(debugParams, "mins_since_restart", OSUtils.GetUpTimeInMinutes().ToString());
            // canOverride is false, so a "params" entry the caller already set is kept. escape is
            // false because the value is already JSON.
            AddParam(dict, "params", JSONParser.DictionaryToJson(debugParams), true, false);
        }

        /// <summary>
        /// Null or whitespace values are ignored. With canOverride false, an existing key is left
        /// alone. Otherwise the old entry is replaced with the new value, JSON-escaped when escape
        /// is true.
        /// </summary>
        public static void AddParam(Dictionary<string, string> dict, string key, string value, bool canOverride=true, bool escape=true)
        {
            if (!string.IsNullOrWhiteSpace(value))
            {
                if (canOverride || !dict.ContainsKey(key))
                {
                    if (dict.ContainsKey(key))
                    {
                        dict.Remove(key);
                    }
                    if (escape) { value = JSONParser.Escape(value); }
                    dict.Add(key, value);
                }
            }
        }

        public void Report(Dictionary<string, string> additionalParam)
        {
            lock (baseParams)
            {
                // ToDictionary throws if additionalParam repeats a base key, so callers must not
                // pass keys that are already base parameters.
                var newDict = baseParams.Concat(additionalParam).ToDictionary(x => x.Key, x => x.Value);
                // The counter gives the first report 1, the second 2, and so on, across all
                // reports from this instance.
                Interlocked.Increment(ref Counter);
                AddParam(newDict, "message_counter", Counter.ToString());
                var client = new AnalyticsClient(
                    analyticsUrl, 
                    newDict,
                    this.IsEnabled, 
                    GetSecKey()
                );
                // The client is stored so that FinalizeReports can wait on it.
                clients.Add(client);
                client.SendRequest();
            }
        }

        /// <summary>
        /// Returns the Base64 form of the UTF-8 concatenation of id, session_id and the analytics
        /// URL's host. For example, "ab", "12" and "h" give "ab12h", which encodes to "YWIxMmg=".
        /// Both base keys must be present, and analyticsUrl must be an absolute URI.
        /// </summary>
        public string GetSecKey()
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(baseParams["id"] + baseParams["session_id"] + new Uri(analyticsUrl).Host));
        }


        /// <summary>
        /// Checks the clients every 300 ms and returns as soon as none has a DlTime below 15000. It
        /// returns at once when no reports have been sent. The lock is released during each sleep,
        /// so Report can still run while this waits.
        /// </summary>
        public void FinalizeReports()
        {
            while (true)
            {
                bool hasPendingRequests = false;
                lock (baseParams)
                {
                    foreach (AnalyticsClient client in clients)
                    {
                        hasPendingRequests |= client.DlTime() < 15000;
                    }
                }
                if (!hasPendingRequests)
                {
                    break;
                }
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Key names used in report dictionaries. Several of them match the literal keys that
        /// AddDebugParams writes.
        /// </summary>
        public static class Parameter
        {
            public const string Id = "id";
            public const string SessionId = "session_id";
            public const string ACNM = "acnm";
            public const string Product = "product";
            public const string ProdCode = "prod_code";
            public const string MainTitle = "main_title";
            public const string ProdVariant = "prod_variant";
            public const string Version = "version";
            public const string OsVer = "osv";
            public const string CountryCode = "cc";
            public const string Package = "package";
            public const string ProductType = "product_type";
            public const string UrlProduct = "url_product";
            public const string Event = "event";
            public const string Error = "error";
            public const string ErrorMessage = "error_message";
            public const string ProductResult = "product_result";
            public const string ProductExitcode = "product_exitcode";
            public const string Params = "params";
            public const string FileHash = "file_hash";
            public const string FileSize = "file_size";
            public const string FileUrl = "file_url";
            public const string MessageCounter = "message_counter";
            public const string DebugNodeHeader = "debug";
            public const string Day = "day";
            public const string Laptop = "laptop";

            public const string Battery = "battery";
            public const string ExecutionMode = "execution_mode";

            public const string RamMb = "ram_mb";
            public const string AsRequestId = "as_request_id";
            public const string Checkbox = "checkbox";
            public const string MinsSinceRestart = "mins_since_restart";
            public const string IsOS64 = "is64";

            public const string QuitPage  = "quit_page";

            public const string UILang = "ui_lang";
            public const string RequirementType = "requirement_type";

            public const string RequirementDelta = "requirement_delta";

            public const string Position = "position";

            public const string Skin = "skin";

            public const string GroupName = "group_name";
        }

        /// <summary>
        /// Values for the product type key.
        /// </summary>
        public static class ProductTypes
        {
            public const string Main = "main";
            public const string Optional = "optional";
        }
    }
}
