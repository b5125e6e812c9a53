using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.Events;
using ZenveNo.Installation.Packages;
using ZenveNo.Installation.WinForm;
using ZenveNo.Professional.Packages;
using ZenveNo.UILayouts.ProductLayouts;
using State = ZenveNo.Installation.Packages.InstallationPackage.State;

namespace Setup.Tests
{
    public class InstallationTests : IDisposable
    {
        private class Manager : PackageManagerPro
        {
            public Dictionary<string, InstallationPackage> Packages { get { return _packageDictionary; } }
        }

        private readonly TestServer server = new TestServer();
        private readonly string downloads = Path.Combine(Path.GetTempPath(), "setup-tests-" + Guid.NewGuid().ToString("N"));
        private readonly List<int> progress = new List<int>();

        public InstallationTests()
        {
            Environment.SetEnvironmentVariable("XDG_DOWNLOAD_DIR", downloads);
            ProgressBarUpdater.OnProgressUpdate += Record;
        }

        public void Dispose()
        {
            ProgressBarUpdater.OnProgressUpdate -= Record;
            server.Dispose();
        }

        private void Record(ProgressEventArgs e)
        {
            progress.Add(e.state);
        }

        private Manager Start(string products, string entries = "")
        {
            server.UseConfigHere(entries + products.Replace("URL>/", "URL>" + server.Url + "/"));
            var manager = new Manager { LayoutManager = new ProductLayoutManager(ZenveNo.Installation.Configuration.ConfigParser.GetConfig().GetProductsSettings()) };
            manager.Initialize();
            return manager;
        }

        [Fact]
        public void MandatoryAndAcceptedProductsAreDownloadedAndRunEachWithOneReport()
        {
            server.Serve("/main.sh", "#!/bin/sh\necho ran > \"$0.mark\"\n");
            server.Serve("/a.sh", "#!/bin/sh\nexit 0\n");
            Manager manager = Start("<Product name='Main'><URL>/gone.sh</URL><URL>/main.sh</URL></Product>"
                + "<Product name='A' optional='true'><URL>/a.sh</URL><Layout template='6'/></Product>"
                + "<Product name='B' optional='true'><URL>/b.sh</URL><Layout template='4'/></Product>"
                + "<Product name='C' optional='true'><URL>/c.sh</URL><Layout template='6'/></Product>", "<Entry name='S9338S9228' value='2'/>");
            manager.LayoutManager.ShowNextLayout();
            manager.LayoutManager.Answer(true);
            manager.LayoutManager.ShowNextLayout();
            manager.LayoutManager.Answer(false);
            Assert.Null(manager.LayoutManager.ShowNextLayout());
            manager.Install();

            Assert.Equal(new[] { State.RunEnd, State.RunEnd, State.Skipped, State.Discard }, manager.Packages.Values.Select(p => p.InstallationState).ToArray());
            Assert.Equal(server.Url + "/main.sh", manager.Packages["Main"].DownloadLink);
            Assert.True(File.Exists(Path.Combine(downloads, "main.sh.mark")));
            Assert.Equal(ProgressEventArgs.FINISHED, progress.Last());
            List<string> reports = server.Reports("S8518");
            Assert.Equal(4, reports.Count);
            Assert.All(reports, r => Assert.Contains("\"acnm\":\"torviren-setup\"", r));
            Func<string, string> report = name => reports.Single(r => r.Contains("\"S8518\":\"" + name + "\""));
            Assert.Contains("\"S4934\":\"S8656\"", report("Main"));
            Assert.Contains("\"S8988\":\"0\"", report("Main"));
            Assert.Contains("\"S9108\":\"1\"", report("A"));
            Assert.Contains("\"S4934\":\"S8688\"", report("B"));
            Assert.Contains("\"S4934\":\"S8740\"", report("C"));
        }

        [Fact]
        public void AFailedDownloadAsksForRetryAndTheRetryGoesOn()
        {
            Manager manager = Start("<Product name='Main'><URL>/main.sh</URL></Product>");
            manager.Install();
            Assert.Equal(State.Error, manager.Packages["Main"].InstallationState);
            Assert.Equal(ProgressEventArgs.ERROR, progress.Last());
            server.Serve("/main.sh", "#!/bin/sh\nexit 0\n");
            manager.Install();
            Assert.Equal(State.RunEnd, manager.Packages["Main"].InstallationState);
            Assert.Equal(ProgressEventArgs.FINISHED, progress.Last());
            List<string> reports = server.Reports("S8518");
            Assert.True(reports.Count == 1, string.Join("\n", reports));
            Assert.Contains("\"S4934\":\"S6992\"", reports[0]);
        }

        [Fact]
        public void AMandatoryProductThatFailsToRunEndsTheInstallation()
        {
            server.Serve("/main.sh", "#!/bin/sh\nexit 3\n");
            Manager manager = Start("<Product name='Main'><URL>/main.sh</URL></Product><Product name='Next'><URL>/main.sh</URL></Product>");
            bool exited = false;
            EventManager.GetManager().AddEvent("Exit", (s, e) => exited = s == manager);
            manager.Install();
            Assert.True(exited);
            Assert.Equal(State.Pending, manager.Packages["Next"].InstallationState);
            Assert.Contains("\"S7022\":\"3\"", server.Reports("S8518").Single());
        }

        [Fact]
        public void QuittingReportsTheProductsNotYetEndedButNotUnshownOffers()
        {
            Manager manager = Start("<Product name='Main'><URL>/main.sh</URL></Product><Product name='A' optional='true'><URL>/a.sh</URL><Layout template='6'/></Product>");
            manager.Quit();
            manager.Quit();
            string report = server.Reports("S8518").Single();
            Assert.Contains("\"S8518\":\"Main\"", report);
            Assert.Contains("\"S4934\":\"S8720\"", report);
        }

        [Fact]
        public void AProductWithoutDownloadAddressesIsDiscardedAndReported()
        {
            Manager manager = Start("<Product name='Main'><URL>/main.sh</URL></Product><Product name='Empty'></Product>");
            server.Serve("/main.sh", "#!/bin/sh\nexit 0\n");
            manager.Install();
            Assert.Equal(State.Discard, manager.Packages["Empty"].InstallationState);
            Assert.Contains(server.Reports("S8518"), r => r.Contains("\"S7036\":\"no download URL\"") && r.Contains("\"S4934\":\"S8740\""));
        }
    }
}
