using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using ZenveNo.Installation.Configuration;
using ZenveNo.UILayouts.ControlLayout;
using ZenveNo.UILayouts.ControlLayout.Templates;
using ZenveNo.UILayouts.ProductLayouts;

namespace Setup.Tests
{
    public class OfferTests
    {
        private const string Pixel = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==";

        private static ProductSettings Offer(string name, string template, string controls = "")
        {
            var doc = new XmlDocument();
            doc.LoadXml("<Product name='" + name + "' optional='true'><URL>http://127.0.0.1:1/x.sh</URL><Layout template='" + template + "'>" + controls + "</Layout></Product>");
            return new ProductSettings(doc.DocumentElement);
        }

        private static ProductLayoutManager Manager(List<string> events, params ProductSettings[] offers)
        {
            var manager = new ProductLayoutManager(offers);
            manager.OnLayoutShown += (name, index) => events.Add("shown " + name + " " + index);
            manager.OnLayoutError += (name, index) => events.Add("error " + name + " " + index);
            return manager;
        }

        [Fact]
        public void EachOfferGetsTheTemplateItsLayoutNames()
        {
            TestServer.UseConfig();
            Assert.IsType<ProductLayout4>(ProductLayoutManager.CreateLayout(Offer("a", "4")));
            Assert.IsType<ProductLayout6>(ProductLayoutManager.CreateLayout(Offer("b", "6")));
            Assert.Throws<NotSupportedException>(() => ProductLayoutManager.CreateLayout(Offer("c", "9")));
        }

        [Fact]
        public void LayoutSettingsSetTextVisibilityCheckedStateAndImage()
        {
            TestServer.UseConfig();
            var control = ProductLayoutManager.CreateLayout(Offer("a", "6", "<Control name='TitleLabel' text='Hello'/><Control name='AcceptCheckBox' visible='true' checked='true'/>"
                + "<Control name='LogoPictureBox' image='" + Pixel + "' encoding='normal'/>"));
            Assert.Equal("Hello", control.Controls.Find("TitleLabel", true)[0].Text);
            var box = (CheckBox)control.Controls.Find("AcceptCheckBox", true)[0];
            Assert.True(box.Checked);
            Assert.NotNull(((PictureBox)control.Controls.Find("LogoPictureBox", true)[0]).Image);
        }

        [Fact]
        public void OffersAreShownInTurnAndAnOfferWithoutLayoutIsPassedOver()
        {
            TestServer.UseConfig();
            var events = new List<string>();
            var manager = Manager(events, Offer("a", "6"), Offer("bad", "0"), Offer("c", "4"));
            Assert.IsType<ProductLayout6>(manager.ShowNextLayout());
            manager.Answer(true);
            Assert.IsType<ProductLayout4>(manager.ShowNextLayout());
            manager.Answer(false);
            Assert.Null(manager.ShowNextLayout());
            Assert.Equal(new[] { "shown a 0", "error bad 1", "shown c 2" }, events);
            Assert.True(manager.IsAccepted("a"));
            Assert.False(manager.IsAccepted("c"));
            Assert.True(manager.WasShown("c"));
            Assert.False(manager.WasShown("bad"));
        }

        [Fact]
        public void TheCapsOnShownConfirmedAndDeclinedOffersHold()
        {
            TestServer.UseConfig();
            Func<ProductSettings[]> offers = () => new[] { Offer("a", "6"), Offer("b", "6"), Offer("c", "6") };
            var shownCap = Manager(new List<string>(), offers());
            shownCap.SetFlowLimitations(2, int.MaxValue, int.MaxValue);
            shownCap.ShowNextLayout(); shownCap.Answer(false);
            shownCap.ShowNextLayout(); shownCap.Answer(false);
            Assert.False(shownCap.HasNextOffer);

            var confirmedCap = Manager(new List<string>(), offers());
            confirmedCap.SetFlowLimitations(int.MaxValue, 1, int.MaxValue);
            confirmedCap.ShowNextLayout(); confirmedCap.Answer(false);
            Assert.True(confirmedCap.HasNextOffer);
            confirmedCap.ShowNextLayout(); confirmedCap.Answer(true);
            Assert.Null(confirmedCap.ShowNextLayout());

            var declinedCap = Manager(new List<string>(), offers());
            declinedCap.SetFlowLimitations(int.MaxValue, int.MaxValue, 1);
            declinedCap.ShowNextLayout(); declinedCap.Answer(false);
            Assert.False(declinedCap.HasNextOffer);
        }

        [Fact]
        public void TheOffersPageShowsEachOfferAndMovesOnAfterTheLast()
        {
            TestServer.UseConfig();
            var parent = new ZenveNo.Installation.WinForm.FrmParent();
            var binder = Hosting.FormPageBinder.GetInstance();
            ZenveNo.Installation.WinForm.FormPageManager.GetManager().Bind(parent, binder);
            var page = (DotWrapper.FrmOptionalPage)binder.GetFormPage(ZenveNo.Installation.WinForm.FormPageManager.FORMOPTIONAL_NAME, parent);
            var manager = new ProductLayoutManager(ConfigParser.GetConfig().GetProductsSettings());
            binder.SetProductLayouts(manager);
            page.Show();
            Assert.True(manager.WasShown("OfferA"));
            var buttons = page.Controls.OfType<ZenveNo.UILayouts.UIComponents.ButtonEx>().ToList();
            buttons.Single(b => b.Text == "Aceitar").PerformClick();
            Assert.True(manager.WasShown("OfferB"));
            buttons.Single(b => b.Text == "Recusar").PerformClick();
            Assert.True(manager.IsAccepted("OfferA"));
            Assert.False(manager.IsAccepted("OfferB"));
            Assert.False(manager.HasNextOffer);
        }
    }
}
