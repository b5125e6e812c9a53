using System;
using System.Drawing;
using System.Linq;
using System.Xml;
using Xunit;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.Configuration;
using ZenveNo.Professional.Packages;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Setup.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ShippedConfigurationIsValidAndAMissingMandatoryEntryIsNot()
        {
            Assert.True(TestServer.UseConfig().Validate());
            Assert.False(TestServer.UseConfig("", ConfigConstsPro.ACNM).Validate());
            Assert.False(TestServer.UseConfig("", ConfigConsts.PRODUCT_TITLE).Validate());
        }

        [Fact]
        public void ValuesAreParsedWithTheirDefaults()
        {
            ConfigParser config = TestServer.UseConfig("<Entry name='n' value='12'/><Entry name='b' value='yes'/><Entry name='c' value='#102030'/><Entry name='x' value='abc'/>");
            Assert.Equal(12, config.GetIntValue("n", 0));
            Assert.Equal(7, config.GetIntValue("x", 7));
            Assert.True(config.GetConfigValueAsBool("b", false));
            Assert.True(config.GetConfigValueAsBool("x", true));
            Assert.Equal(Color.FromArgb(16, 32, 48).ToArgb(), config.GetColorValue("c").ToArgb());
            Assert.Equal(Color.Empty, config.GetColorValue("x"));
            Assert.Equal("fallback", config.GetStringValue("missing", "fallback"));
        }

        [Fact]
        public void MergedEntriesShadowShippedOnesButSensitiveKeysAreRefused()
        {
            ConfigParser config = TestServer.UseConfig();
            var doc = new XmlDocument();
            doc.LoadXml("<Config><Entry name='SiteUrl' value=' http://other/ '/><Entry name='" + ConfigConstsPro.ACNM + "' value='evil'/>"
                + "<Entry name='" + ConfigConsts.PRODUCT_TITLE + "' value='New title'/></Config>");
            config.Merge(doc);
            Assert.Equal("http://other/", config.GetStringValue("SiteUrl", ""));
            Assert.Equal("torviren-setup", config.GetConfigValue(ConfigConstsPro.ACNM, ""));
            Assert.Equal("New title", config.GetConfigValue(ConfigConsts.PRODUCT_TITLE, ""));
            config.SetConfigValue(ConfigParser.OverridePrefix + "SiteUrl", "http://again/");
            Assert.Equal("http://again/", config.GetStringValue("SiteUrl", ""));
        }

        [Fact]
        public void ProductsAreReadWithTheirAnalyticsAndDynamicData()
        {
            ConfigParser config = TestServer.UseConfig();
            ProductSettings main = config.GetProductsSettings().First(p => p.Name == "Main");
            ProductSettings offer = config.GetProductsSettings().First(p => p.Name == "OfferA");
            Assert.False(main.IsOptional);
            Assert.True(offer.IsOptional);
            Assert.Equal(2, offer.DownloadURLs.Count);
            Assert.Equal("winter", ((ProductSettingsPro)main.Other).AnalyticsParams["campaign"]);
            var doc = new XmlDocument();
            doc.LoadXml("<Config><Product name='OfferA' S9540='blue' S9552='browsers'/></Config>");
            config.Merge(doc);
            var pro = (ProductSettingsPro)offer.Other;
            Assert.Equal("blue", pro.Skin);
            Assert.Equal("browsers", pro.GroupName);
            Assert.Empty(pro.AnalyticsParams);
        }

        [Fact]
        public void AProductListingAnAnalyticsKeyTwiceIsRefused()
        {
            Assert.Throws<ArgumentException>(() => TestServer.UseConfig("<Product name='Twice'><S9574 S9620='k' S3096='1'/><S9574 S9620='k' S3096='2'/></Product>"));
        }

        [Fact]
        public void FlowLimitsAreReadWithMinusOneAndMissingUnlimited()
        {
            TestServer.UseConfig("<Entry name='S9338cap' value='3'/><Entry name='S9338free' value='-1'/>");
            Assert.Equal(3, PackageManagerPro.ReadFlowLimit("cap"));
            Assert.Equal(int.MaxValue, PackageManagerPro.ReadFlowLimit("free"));
            Assert.Equal(int.MaxValue, PackageManagerPro.ReadFlowLimit("none"));
        }
    }
}
