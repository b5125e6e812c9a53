using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenveNo.Infrastructure;
using ZenveNo.Installation.WinForm;
using ZenveNo.UILayouts.ProductLayouts;

namespace Setup.Tests
{
    public class PageFlowTests
    {
        private class RecordingBinder : IFormPageBinder
        {
            public readonly List<string> Names = new List<string>();

            public Form GetFormPage(string name, FrmParent parent)
            {
                Names.Add(name);
                return new Form { Text = name };
            }

            public void SetProductLayouts(ProductLayoutManager pm)
            {
                Names.Add("layouts");
            }
        }

        [Fact]
        public void TheBinderGivesTheFullPages()
        {
            var binder = Hosting.FormPageBinder.GetInstance();
            Assert.IsType<ZenveNo.FrmLoadingPage>(binder.GetFormPage(FormPageManager.FORMSPLASH_NAME, null));
            Assert.IsType<ZenveNo.FrmWelcomePage>(binder.GetFormPage(FormPageManager.FORMWELCOME_NAME, null));
            Assert.IsType<DotWrapper.FrmOptionalPage>(binder.GetFormPage(FormPageManager.FORMOPTIONAL_NAME, null));
            Form progress = binder.GetFormPage(FormPageManager.FORMPROGRESS_NAME, null);
            Assert.IsType<ZenveNo.FrmProgressPage>(progress);
            Assert.Same(progress, progress.Controls.Find("btRetryInstall", true).Single().Parent);
            Assert.IsType<ZenveNo.FrmFinishPage>(binder.GetFormPage(FormPageManager.FORMFINISH_NAME, null));
            Assert.IsType<ZenveNo.FrmDownloadErrorPage>(binder.GetFormPage(FormPageManager.FORMDOWNLOADERROR_NAME, null));
            Assert.IsType<ZenveNo.FrmConfigurationErrorPage>(binder.GetFormPage(FormPageManager.FORMCONFIGURATIONERROR_NAME, null));
        }

        [Fact]
        public void PagesFollowInOrderByNameAndStopAfterTheLast()
        {
            var parent = new FrmParent();
            var binder = new RecordingBinder();
            FormPageManager manager = FormPageManager.GetManager();
            manager.Bind(parent, binder);
            manager.LoadFormName(FormPageManager.FORMSPLASH_NAME);
            for (int i = 0; i < 5; i++) manager.LoadNextForm();
            Assert.Equal(new[] { FormPageManager.FORMSPLASH_NAME, FormPageManager.FORMWELCOME_NAME, FormPageManager.FORMOPTIONAL_NAME, "layouts",
                FormPageManager.FORMPROGRESS_NAME, FormPageManager.FORMFINISH_NAME }, binder.Names);
            Assert.Same(manager.CurrentForm, parent.pnlContent.Controls.Cast<Control>().Single());
            manager.LoadFormName(FormPageManager.FORMPROGRESS_NAME);
            manager.LoadNextForm();
            Assert.Equal(FormPageManager.FORMFINISH_NAME, binder.Names.Last());
            manager.LoadFormName(FormPageManager.FORMDOWNLOADERROR_NAME);
            Assert.Equal(FormPageManager.FORMDOWNLOADERROR_NAME, manager.CurrentForm.Text);
        }

        [Fact]
        public void WelcomeLinksHideWhenTheirEntriesAreEmpty()
        {
            TestServer.UseConfig("<Entry name='r-privacidade' value='http://privacy/'/>");
            var page = new ZenveNo.FrmWelcomePage();
            page.Show();
            Control terms = page.Controls.Find("rtbTermReceiver", false)[0];
            Control privacy = page.Controls.Find("textBoxX2", false)[0];
            Assert.True(terms.Visible);
            Assert.False(privacy.Visible);
            page.Close();
        }

        [Fact]
        public void PageDotsAreDrawnAtTheControlsCurrentSize()
        {
            var dots = new ZenveNo.UILayouts.UIComponents.SimplePageIndicator();
            dots.CreateControl();
            dots.Size = new System.Drawing.Size(244, 64);
            dots.SetCount(3, 2, System.Drawing.Color.Red, System.Drawing.Color.Blue);
            var image = new System.Drawing.Bitmap(244, 64);
            dots.DrawToBitmap(image, new System.Drawing.Rectangle(0, 0, 244, 64));
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), image.GetPixel(61, 32).ToArgb());
            Assert.Equal(System.Drawing.Color.Red.ToArgb(), image.GetPixel(183, 32).ToArgb());
        }

        [Fact]
        public void AConfigurationMissingAMandatoryEntryOpensOnTheConfigurationErrorPage()
        {
            TestServer.UseConfig("", ZenveNo.Professional.Configuration.ConfigConstsPro.URL_ANALYTICS);
            ZenveNo.Professional.ZenveNoManager.GetManager().InitInstaller(new string[0], typeof(Launching.Launcher).Assembly);
            Assert.False(ZenveNo.Professional.ZenveNoManager.GetManager().IsConfigValid);
            var parent = new FrmParent();
            FormPageManager.GetManager().Bind(parent, Hosting.FormPageBinder.GetInstance());
            parent.Show();
            Assert.IsType<ZenveNo.FrmConfigurationErrorPage>(FormPageManager.GetManager().CurrentForm);
            parent.Dispose();
        }

        [Fact]
        public void UnhandledErrorsAreLoggedAndTheInstallerGoesOn()
        {
            var log = new System.IO.StringWriter();
            System.IO.TextWriter error = Console.Error;
            Console.SetError(log);
            ZenveNo.Professional.ZenveNoManager.GetManager().ThreadExceptionEventHandler(null, new System.Threading.ThreadExceptionEventArgs(new InvalidOperationException("on the UI")));
            ZenveNo.Professional.ZenveNoManager.GetManager().UnhandledExceptionHandler(null, new UnhandledExceptionEventArgs(new InvalidOperationException("elsewhere"), false));
            Console.SetError(error);
            Assert.Contains("on the UI", log.ToString());
            Assert.Contains("elsewhere", log.ToString());
        }

        [Fact]
        public void TheExitEventShowsTheDownloadErrorPage()
        {
            TestServer.UseConfig();
            Launching.Launcher.mainForm = new FrmParent();
            FormPageManager.GetManager().Bind(Launching.Launcher.mainForm, Hosting.FormPageBinder.GetInstance());
            EventManager.GetManager().AddEvent("Exit", new InstallerEventHandler(Hosting.FormPageBinder.ScheduleFormLoad));
            EventManager.GetManager().DispatchEvent("Exit", null);
            Assert.IsType<ZenveNo.FrmDownloadErrorPage>(FormPageManager.GetManager().CurrentForm);
        }
    }
}
