using System;
using System.Collections.Generic;
using System.Net;
using System.Linq;
using System.Reflection;
using Xunit;
using ZenveNo.Installation.Configuration;
using ZenveNo.Installation.WinForm;
using ZenveNo.Professional;
using ZenveNo.Professional.Analytics;
using ZenveNo.Professional.RemoteConfig;

namespace Setup.Tests
{
    public class StartAndReportTests : IDisposable
    {
        private readonly TestServer server = new TestServer();

        public void Dispose()
        {
            typeof(Launching.Launcher).GetField("forcedFlow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            server.Dispose();
        }

        private void BindPages()
        {
            Launching.Launcher.mainForm = new FrmParent();
            FormPageManager.GetManager().Bind(Launching.Launcher.mainForm, Hosting.FormPageBinder.GetInstance());
            typeof(FormPageManager).GetField("_pageIndex", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(FormPageManager.GetManager(), 0);
        }

        [Fact]
        public void TheStartReadsTheCommandLineLoadsTheRemoteConfigurationAndReportsStages()
        {
            server.UseConfigHere();
            server.Serve("/remote.xml", "<Config><Entry name='r-tratamento' value='http://data/'/></Config>");
            ZenveNoManager.GetManager().InitInstaller(new[] { "Torviren" }, typeof(Launching.Launcher).Assembly);
            Assert.True(ZenveNoManager.GetManager().IsConfigValid);
            Assert.Equal(ZenveNo.Installation.Configuration.Constants.NAME, ConfigParser.GetConfig().GetStringValue("Arguments", ""));
            Models.SetupState state = Launching.Launcher.CreateSetupState();
            Assert.True(state.IsRemoteConfigLoaded);
            Assert.False(state.IsDynamicConfigLoaded);
            Assert.Equal("http://data/", ConfigParser.GetConfig().GetStringValue("r-tratamento", ""));
            List<string> reports = server.Reports("dsEventName");
            Assert.Equal(2, reports.Count);
            Assert.Contains(reports, r => r.Contains("\"dsEventName\":\"sd_completed\"") && r.Contains("\"dsAppValue\":\"registration\""));
            Assert.Contains(reports, r => r.Contains("\"dsEventName\":\"sd_started\""));
            BindPages();
            Launching.Launcher.ShowNextPage(state);
            Assert.IsType<ZenveNo.FrmWelcomePage>(FormPageManager.GetManager().CurrentForm);
        }

        [Fact]
        public void TheForcedFlowWithoutDynamicConfigurationShowsTheDownloadErrorPage()
        {
            server.UseConfigHere();
            typeof(Launching.Launcher).GetField("forcedFlow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            Models.SetupState state = Launching.Launcher.CreateSetupState();
            Assert.False(state.IsDynamicConfigLoaded);
            BindPages();
            Launching.Launcher.ShowNextPage(state);
            Assert.IsType<ZenveNo.FrmDownloadErrorPage>(FormPageManager.GetManager().CurrentForm);
        }

        [Fact]
        public void RemoteConfigurationLoadsOnlyFromAReachableServerWithGoodXml()
        {
            server.UseConfigHere("<Entry name='S9788' value='http://127.0.0.1:1/dynamic.xml'/>");
            server.Serve("/remote.xml", "<Config><Entry");
            Assert.False(RemoteConfigManager.GetManager().LoadRemoteConfig());
            Assert.False(RemoteConfigManager.GetManager().LoadDynamicConfig());
            server.Serve("/remote.xml", "<Config/>", 500);
            Assert.False(RemoteConfigManager.GetManager().LoadRemoteConfig());
        }

        [Fact]
        public void StagesAreReportedOnlyWhenTheirEntryIsSet()
        {
            server.UseConfigHere("<Entry name='SetupStartDsApp' value=''/>");
            Assert.True(Reporting.StageReporter.ReportStage(2));
            Assert.False(Reporting.StageReporter.ReportStage(4));
            Assert.False(Reporting.StageReporter.ReportStage(3));
        }

        [Fact]
        public void AReportCarriesTheBaseParametersAndTheKey()
        {
            server.UseConfigHere();
            AnalyticsManager manager = AnalyticsManager.GetManager();
            var parameters = new Dictionary<string, string>();
            AnalyticsManager.AddParam(parameters, "event", "a \"quoted\" value");
            manager.Report(parameters);
            manager.IsEnabled = false;
            manager.Report(new Dictionary<string, string> { { "event", "not sent" } });
            string report = server.Reports().Single();
            foreach (string key in new[] { "id", "session_id", "acnm", "product", "prod_code", "main_title", "prod_variant", "version", "osv" })
            {
                Assert.Contains("\"" + key + "\":", report);
            }
            Assert.Contains("\"event\":\"a \\\"quoted\\\" value\"", report);
            Assert.Contains("\"message_counter\":\"1\"", report);
            Assert.Equal(manager.GetSecKey(), server.Requests.Find(r => r.Item1 == "/analytics").Item3);
        }

        [Fact]
        public void TheRetryClientTriesThreeTimesOnServerErrorsAndKeepsTheSessionHeader()
        {
            server.UseConfigHere();
            int calls = 0;
            server.Routes["/flaky"] = b => ++calls < 3 ? Tuple.Create(503, "") : Tuple.Create(200, "done:" + b);
            var request = (HttpWebRequest)WebRequest.Create(server.Url + "/flaky");
            request.Method = "POST";
            Assert.Equal("done:body", new Transport.HttpRetryClient().SendWithRetry(request, "body"));
            Assert.Equal(3, calls);
            Assert.Equal("test-session", ConfigParser.GetConfig().SessionParams.Get("as_zero_session"));
            server.Routes["/flaky"] = b => Tuple.Create(404, "");
            calls = 0;
            Assert.Equal("", new Transport.HttpRetryClient().SendWithRetry((HttpWebRequest)WebRequest.Create(server.Url + "/flaky")));
        }
    }
}
