/*
 * Wraps each offered product in a package that gathers analytics key/value pairs over its lifetime
 * and sends them in one report. InstallationPackagePro seeds its dictionary in the constructor and
 * adds file and execution details as state changes arrive. Every outcome goes through
 * ReportResult, whose ReadyToReport and HasReported guards allow at most one report.
 * PackageManagerPro builds these packages and calls SetOptional on each right after construction.
 * It marks optional ones ready once their layout is shown or fails, and reads the caps on
 * optional, confirmed and declined offers from configuration.
 */
namespace ZenveNo.Professional.Packages
{
    public class InstallationPackagePro : ZenveNo.Installation.Packages.InstallationPackage
    {
        /// <summary>
        /// Holds the same dictionary object as ProductSettingsPro.AnalyticsParams, so parameters
        /// added here also appear there; when null, AddAnalyticsParam does nothing.
        /// </summary>
        internal System.Collections.Generic.Dictionary<string, string> AnalyticsParameters;
        /// <summary>
        /// Stays false until reporting is allowed. It is set in SetOptional for mandatory products,
        /// by the manager when an offer's layout is shown or errors, and by ReportPackageDiscarded.
        /// </summary>
        internal bool ReadyToReport;
        /// <summary>
        /// Set by the first report; ReportResult drops every later outcome.
        /// </summary>
        internal bool HasReported;
        /// <summary>
        /// Requires settings.Other to be a ProductSettingsPro, as ReadProductData sets it, or the
        /// cast fails. Two parameters are seeded before any handler is attached, and the base
        /// events are then routed to the report methods.
        /// </summary>
        public InstallationPackagePro(ZenveNo.Installation.Configuration.ProductSettings settings)
            : base(settings)
        {
            this.ProdSettings = settings;
            this.AnalyticsParameters = ((ZenveNo.Professional.Configuration.ProductSettingsPro)settings.Other).AnalyticsParams;
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(1376181932 >> 3 ^ 172030611), this.GetProductName());
            // Records whether the product is optional, choosing one of two fixed values from
            // IsOptional.
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(-(382300717)) ^ -382292853), this.ProdSettings.IsOptional ? StringResources.StringDecoder.GetString(-1972355645 ^ -1972364221) : StringResources.StringDecoder.GetString(125259354 ^ 2133886337 ^ 2017979055));
            this.OnUserQuit += new System.Action(this.ReportUserQuit);
            this.OnInstallSuccess += new System.Action(this.ReportInstallSuccess);
            this.OnInstallFailed += new System.Action<int, string>(this.ReportInstallFailed);
            // Every package gets HandleStateChange; mandatory packages also get
            // DispatchMandatoryStateEvents in SetOptional.
            this.OnChangeState += new System.Action<ZenveNo.Installation.Packages.InstallationPackage.State>(this.HandleStateChange);
        }

        /// <summary>
        /// Forwards to AnalyticsManager.AddParam with both flags set, writing into this package's
        /// own dictionary.
        /// </summary>
        public void AddAnalyticsParam(string key, string value)
        {
            if (this.AnalyticsParameters == null) return;
            ZenveNo.Professional.Analytics.AnalyticsManager.AddParam(this.AnalyticsParameters, key, value, true, true);
        }

        /// <summary>
        /// Must run once after construction, as CreatePackage does. Optional products start unready
        /// and register HandleOptionalEvent. Mandatory products are ready at once, force
        /// RunWhenDownloaded to true and subscribe the mandatory dispatch.
        /// </summary>
        public void SetOptional(bool allOptional)
        {
            this.ReadyToReport = !this.ProdSettings.IsOptional;
            // RunWhenDownloaded is true when all products are optional, or when
            // RUN_AFTER_FIRST_DOWNLOADED is false or missing (default false). For example, with a
            // mandatory product present and the flag true, it is false.
            this.RunWhenDownloaded = (allOptional || !ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetConfigValueAsBool(ZenveNo.Professional.Configuration.ConfigConstsPro.RUN_AFTER_FIRST_DOWNLOADED, false));
            if (this.ProdSettings.IsOptional)
            {
                this.AddOptionalProductParams(this.ProdSettings);
                ZenveNo.Infrastructure.EventManager.GetManager().AddEvent(StringResources.StringDecoder.GetString(unchecked(1462474804 - -1081419059) ^ -1751081741), new ZenveNo.Infrastructure.InstallerEventHandler(this.HandleOptionalEvent));
                // Returning here keeps optional products off the mandatory state dispatch below.
                return;
            }
            this.RunWhenDownloaded = true;
            this.OnChangeState += new System.Action<ZenveNo.Installation.Packages.InstallationPackage.State>(this.DispatchMandatoryStateEvents);
        }

        /// <summary>
        /// Uses the first value of the event parameters as the result; an empty dictionary reports
        /// a null result.
        /// </summary>
        private void ReportFromEventParameters(System.Collections.Generic.Dictionary<string, string> eventParameters)
        {
            ReportResult(System.Linq.Enumerable.FirstOrDefault<string>(eventParameters.Values));
        }

        /// <summary>
        /// Single exit for every outcome. HasReported is set before sending, so a later call such
        /// as a quit after a failure is ignored. Locale and debug parameters are added only when
        /// HasUserQuit is false.
        /// </summary>
        private void ReportResult(string result)
        {
            if (!this.ReadyToReport || this.HasReported) return;
            this.HasReported = true;
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(-(512576921)) ^ -512581343), result);
            if (!this.HasUserQuit) this.AddFinalizeParams();
            ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().Report(this.AnalyticsParameters);
        }

        /// <summary>
        /// Compares the event name case-insensitively against one name. For that name, the first
        /// parameter value must equal one of five values, also ignoring case. A match reports that
        /// value; a mismatch returns null without reaching the base. All other names go to the base
        /// with the unchanged parameters.
        /// </summary>
        protected override ZenveNo.Installation.Packages.InstallationPackage.EventDelegate AttachEventDelegate(string name, string trigger, System.Collections.Generic.Dictionary<string, string> parameters)
        {
            // The filter carries the parameters into the predicate passed to Any.
            var filter = new InstallationPackagePro.ParameterFilter();
            filter.Parameters = parameters;
            ZenveNo.Installation.Packages.InstallationPackage.EventDelegate eventDelegate = null;
            if (name.ToUpper() == StringResources.StringDecoder.GetString(-915593504 ^ -915601572))
            {
                if (!System.Linq.Enumerable.Any<string>(new string[]{StringResources.StringDecoder.GetString(-547857674 << 3 ^ -87886240), StringResources.StringDecoder.GetString(1074209792 >> 3 ^ 134283216), StringResources.StringDecoder.GetString(1160173720 ^ 1160182120), StringResources.StringDecoder.GetString(~-1611897146 ^ 1611905833), StringResources.StringDecoder.GetString(344417022 ^ 344408282)}, new System.Func<string, bool>(filter.MatchesFirstValue)))
                {
                    return null;
                }
                eventDelegate = new ZenveNo.Installation.Packages.InstallationPackage.EventDelegate(ReportFromEventParameters);
            }
            if (eventDelegate == null) eventDelegate = base.AttachEventDelegate(name, trigger, filter.Parameters);
            return eventDelegate;
        }

        /// <summary>
        /// The error code and message are added before the failure result so they travel in the
        /// same report. If the package is unready or has already reported, they are still stored
        /// but nothing is sent.
        /// </summary>
        public virtual void ReportInstallFailed(int errCode, string errorMessage)
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(-608183805 + -796687040) ^ -1404877779), errCode.ToString());
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(982145890 ^ 982138910), errorMessage);
            ReportResult(StringResources.StringDecoder.GetString(unchecked(1878207424 - 280055481) ^ 1598146135));
        }

        public void ReportInstallSkipped()
        {
            ReportResult(StringResources.StringDecoder.GetString(340794754 ^ 340802674));
        }

        /// <summary>
        /// Records why the product was dropped: the discard reason when non-empty, otherwise the
        /// pre-install requirement type and delta. ReadyToReport is forced so a discarded optional
        /// product reports even if its layout was never shown.
        /// </summary>
        public void ReportPackageDiscarded()
        {
            if (string.IsNullOrEmpty(this.GetDiscardReason()))
            {
                this.AddAnalyticsParam(StringResources.StringDecoder.GetString(1838529566 >> 6 ^ 28734648), this.ProdSettings.PreInstall.UnfulfilledRequirementType);
                this.AddAnalyticsParam(StringResources.StringDecoder.GetString(-1632761335 ^ -1632753563), this.ProdSettings.PreInstall.UnfulfilledRequirementDelta);
            }
            else
            {
                this.AddAnalyticsParam(StringResources.StringDecoder.GetString(556473030 ^ 556466618), this.GetDiscardReason());
            }
            this.ReadyToReport = true;
            ReportResult(StringResources.StringDecoder.GetString(-1995563211 >> 2 ^ -498883095));
        }

        /// <summary>
        /// Adds a configuration-derived value first. Quit is reported only when the state is not
        /// Skipped; a skipped package reports through HandleStateChange instead.
        /// </summary>
        public void ReportUserQuit()
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(617349975 ^ 617357765), ZenveNo.Installation.Configuration.ConfigParser.GetConfig().SessionParams.Get(StringResources.StringDecoder.GetString(188165852 ^ -1086292172 ^ -1267240128)));
            if (this.InstallationState != ZenveNo.Installation.Packages.InstallationPackage.State.Skipped)
            {
                ReportResult(StringResources.StringDecoder.GetString(unchecked(-1199123656 - 1662616815) ^ 1433234521));
            }
        }

        public void ReportInstallSuccess()
        {
            ReportResult(StringResources.StringDecoder.GetString(-1534406346 ^ -1534398234));
        }

        /// <summary>
        /// Adds the locale only when it is set, then lets the analytics manager append its debug
        /// parameters to the same dictionary.
        /// </summary>
        public void AddFinalizeParams()
        {
            string text = ZenveNo.Installation.Configuration.ConfigParser.GetConfig().LocaleCode;
            if (!string.IsNullOrEmpty(text)) this.AddAnalyticsParam(StringResources.StringDecoder.GetString(-603189332 >> 5 ^ -18857287), text);
            ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().AddDebugParams(this.AnalyticsParameters);
        }

        /// <summary>
        /// Runs on DownloadEnd, storing the download link and two more download values for the
        /// eventual report.
        /// </summary>
        public void AddFileParams()
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(803801405 - -1824561518) ^ -1666613123), this.DownloadLink);
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(105994468 ^ 106002964), this.GetFileHash());
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(-(-458007196)) ^ 457998746), this.LocalFile.Size().ToString());
        }

        /// <summary>
        /// Runs on RunEnd; each of the three values is stored as a string.
        /// </summary>
        public void AddExecutionParams()
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(1518698180 ^ 1518689752), this.ExitCode.ToString());
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(-1359273592 ^ -1359281484), this.RunMilliseconds.ToString());
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(unchecked(1290556523 - 435845859) ^ 854719208), this.GetCommandLine());
        }

        public void AddOptionalProductParams(ZenveNo.Installation.Configuration.ProductSettings settings)
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(577098150 << 2 ^ -1986566680), ((ZenveNo.Professional.Configuration.ProductSettingsPro)settings.Other).Skin);
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(-1290407489 >> 5 ^ -40334095), ((ZenveNo.Professional.Configuration.ProductSettingsPro)settings.Other).GroupName);
        }

        /// <summary>
        /// Positions are one-based; the manager passes index + 1.
        /// </summary>
        public void AddProductPosition(int position)
        {
            this.AddAnalyticsParam(StringResources.StringDecoder.GetString(1458779444 >> 6 ^ 22802240), position.ToString());
        }

        /// <summary>
        /// Passes this package, not the caller's sender, to AllowRun.
        /// </summary>
        internal bool HandleOptionalEvent(object sender, System.EventArgs e)
        {
            return AllowRun(this, e);
        }

        /// <summary>
        /// Skipped and Discard send an outcome. DownloadEnd and RunEnd only add parameters for a
        /// later report. All other states are ignored.
        /// </summary>
        private void HandleStateChange(ZenveNo.Installation.Packages.InstallationPackage.State state)
        {
            switch (state)
            {
                case ZenveNo.Installation.Packages.InstallationPackage.State.Skipped:
                    ReportInstallSkipped();
                    break;
                default:
                    if (state != ZenveNo.Installation.Packages.InstallationPackage.State.Discard)
                    {
                        switch (state)
                        {
                            case ZenveNo.Installation.Packages.InstallationPackage.State.DownloadEnd:
                                AddFileParams();
                                return;
                            case ZenveNo.Installation.Packages.InstallationPackage.State.RunEnd:
                                AddExecutionParams();
                                return;
                        }
                        return;
                    }
                    ReportPackageDiscarded();
                    return;
            }
        }

        /// <summary>
        /// On Error, one event is dispatched with this package as sender. On DownloadEnd or Error,
        /// a second event is dispatched with no sender, so an Error raises both, in that order.
        /// </summary>
        private void DispatchMandatoryStateEvents(ZenveNo.Installation.Packages.InstallationPackage.State state)
        {
            if (state == ZenveNo.Installation.Packages.InstallationPackage.State.Error)
            {
                ZenveNo.Infrastructure.EventManager.GetManager().DispatchEvent(StringResources.StringDecoder.GetString(-1950720809 ^ -69880254 ^ 1886381081), this);
            }
            if (state == ZenveNo.Installation.Packages.InstallationPackage.State.DownloadEnd || state == ZenveNo.Installation.Packages.InstallationPackage.State.Error)
            {
                ZenveNo.Infrastructure.EventManager.GetManager().DispatchEvent(StringResources.StringDecoder.GetString(1377732494 ^ 1377740314), null);
            }
        }

        /// <summary>
        /// Carries the event parameters into the predicate used by AttachEventDelegate.
        /// </summary>
        private sealed class ParameterFilter
        {
            public System.Collections.Generic.Dictionary<string, string> Parameters;

            internal bool MatchesFirstValue(string s)
            {
                // Expects at least one parameter with a non-null first value; both sides are
                // upper-cased before comparing.
                return System.Linq.Enumerable.FirstOrDefault<string>(this.Parameters.Values).ToUpper().Equals(s.ToUpper());
            }
        }
    }

    public class PackageManagerPro : ZenveNo.Installation.Packages.PackageManager
    {
        /// <summary>
        /// True when every configured product is optional or has no download URLs. Initialize
        /// computes it and CreatePackage hands it to SetOptional, so Initialize must run first.
        /// </summary>
        internal bool AllOptional;

        /// <summary>
        /// Returns an already known package unchanged, skipping SetOptional. A new package gets
        /// SetOptional but is not added to the dictionary here.
        /// </summary>
        public override ZenveNo.Installation.Packages.InstallationPackage CreatePackage(ZenveNo.Installation.Configuration.ProductSettings settings)
        {
            if (this._packageDictionary.ContainsKey(settings.Name))
            {
                return this._packageDictionary[settings.Name];
            }
            var package = new InstallationPackagePro(settings);
            package.SetOptional(this.AllOptional);
            return package;
        }

        /// <summary>
        /// Handles both layout shown and layout error, so either makes the product reportable and
        /// stores its one-based slot; index 0 becomes position 1. The name must already be in the
        /// dictionary.
        /// </summary>
        private void HandleLayoutShown(string productName, int index)
        {
            var package = (InstallationPackagePro)this._packageDictionary[productName];
            if (package == null) return;
            package.ReadyToReport = true;
            package.AddProductPosition(index + 1);
        }

        /// <summary>
        /// Subscribes the layout handlers, computes AllOptional and registers a base analytics
        /// parameter (empty when unset), then runs the base initialization.
        /// </summary>
        internal override int Initialize()
        {
            LayoutManager.OnLayoutShown += new System.Action<string, int>(HandleLayoutShown);
            LayoutManager.OnLayoutError += new System.Action<string, int>(HandleLayoutShown);
            // The predicate is created once and cached in a static field for later calls.
            this.AllOptional = System.Linq.Enumerable.All<ZenveNo.Installation.Configuration.ProductSettings>(ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetProductsSettings(), PackageManagerPro.ProductFilter.CachedSkipPredicate ?? (PackageManagerPro.ProductFilter.CachedSkipPredicate = new System.Func<ZenveNo.Installation.Configuration.ProductSettings, bool>(PackageManagerPro.ProductFilter.Instance.IsOptionalOrUnavailable)));
            ZenveNo.Professional.Analytics.AnalyticsManager.GetManager().AddBaseParam(StringResources.StringDecoder.GetString(1074209792 >> 3 ^ 134268712), ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetStringValue(StringResources.StringDecoder.GetString(unchecked(1462474804 - -1081419059) ^ -1751081257), ""), true);
            return base.Initialize();
        }

        protected override void SetOptionalProductsFlowLimitations(out int maxOptional, out int maxConfirmed, out int maxDeclined)
        {
            maxOptional = PackageManagerPro.ReadFlowLimit(StringResources.StringDecoder.GetString(251029186 << 1 ^ 502065544));
            maxConfirmed = PackageManagerPro.ReadFlowLimit(StringResources.StringDecoder.GetString(-1329217833 << 3 ^ -2043817314));
            maxDeclined = PackageManagerPro.ReadFlowLimit(StringResources.StringDecoder.GetString(-603189332 >> 5 ^ -18856915));
        }

        /// <summary>
        /// Prefixes the name with a fixed key. A missing key defaults to int.MaxValue, and -1 also
        /// means unlimited; for example, 3 returns 3 and -1 returns int.MaxValue.
        /// </summary>
        internal static int ReadFlowLimit(string name)
        {
            int limit = ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetIntValue(StringResources.StringDecoder.GetString(-245631157 ^ -245640399) + name, int.MaxValue);
            if (limit != -1) return limit;
            return int.MaxValue;
        }

        [System.Serializable]
        private sealed class ProductFilter
        {
            public static readonly PackageManagerPro.ProductFilter Instance = new PackageManagerPro.ProductFilter();
            public static System.Func<ZenveNo.Installation.Configuration.ProductSettings, bool> CachedSkipPredicate;

            /// <summary>
            /// A product with no download URLs counts like an optional one when AllOptional is
            /// computed.
            /// </summary>
            internal bool IsOptionalOrUnavailable(ZenveNo.Installation.Configuration.ProductSettings x)
            {
                return x.IsOptional || x.DownloadURLs.Count == 0;
            }
        }
    }
}
