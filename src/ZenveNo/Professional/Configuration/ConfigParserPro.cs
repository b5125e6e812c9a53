/*
 * Extends the configuration parser with per-product extras and guarded config writes.
 * ReadProductData builds a ProductSettingsPro from the dynamic node (skin, group) and the static
 * node's analytics entries. It stores the result in ProductSettings.Other, which
 * InstallationPackagePro later casts back. SetConfigValue refuses keys listed as sensitive and
 * prefixes the rest before storing. ConfigConstsPro supplies the key names and the two lists used
 * for validation and write protection.
 */
namespace ZenveNo.Professional.Configuration
{
    public class ConfigParserPro : ZenveNo.Installation.Configuration.ConfigParser
    {
        /// <summary>
        /// Installs the Pro validator so validation also checks the report keys, and excludes one
        /// XML resource from parsing.
        /// </summary>
        internal ConfigParserPro()
        {
            this._validator = new ConfigValidatorPro();
            this.ExcludeXmlResource(StringResources.StringDecoder.GetString(982145890 ^ 982155174));
        }

        /// <summary>
        /// Replaces whatever Other held with a fresh ProductSettingsPro for this product.
        /// </summary>
        internal override void ReadProductData(ref ZenveNo.Installation.Configuration.ProductSettings productsettings, System.Xml.XmlNode productStaticData, System.Xml.XmlNode productDynamicData)
        {
            var settingsPro = new ZenveNo.Professional.Configuration.ProductSettingsPro();
            settingsPro.Skin = ZenveNo.Infrastructure.XmlParser.GetStringValue(productDynamicData, StringResources.StringDecoder.GetString(-1534406346 ^ -1534397326));
            settingsPro.GroupName = ZenveNo.Infrastructure.XmlParser.GetStringValue(productDynamicData, StringResources.StringDecoder.GetString(-245631157 ^ -245640677));
            settingsPro.AnalyticsParams = this.ReadAnalyticsParams(productStaticData.SelectNodes(StringResources.StringDecoder.GetString(562713268 ^ 562722770)));
            productsettings.Other = settingsPro;
        }

        /// <summary>
        /// Each node supplies a key and a value. A repeated key makes Dictionary.Add throw
        /// ArgumentException, so a product must not list a key twice. No nodes gives an empty
        /// dictionary.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> ReadAnalyticsParams(System.Xml.XmlNodeList nodes)
        {
            var dictionary = new System.Collections.Generic.Dictionary<string, string>();
            foreach (System.Xml.XmlNode xmlNode in nodes)
            {
                string key = ZenveNo.Infrastructure.XmlParser.GetStringValue(xmlNode, StringResources.StringDecoder.GetString(61497756 ^ -1243739471 ^ -1233891655));
                string value = ZenveNo.Infrastructure.XmlParser.GetStringValue(xmlNode, StringResources.StringDecoder.GetString(485753112 << 4 ^ -817881704));
                dictionary.Add(key, value);
            }
            return dictionary;
        }

        /// <summary>
        /// The key is upper-cased for the sensitive check, so only upper-case entries in
        /// SensitiveConfigKeys can match; blocked keys are dropped silently. ParseConfigValue
        /// receives the unprefixed key.
        /// </summary>
        public override void SetConfigValue(string entryKey, string entryValue)
        {
            if (System.Linq.Enumerable.Contains<string>(ZenveNo.Professional.Configuration.ConfigConstsPro.SensitiveConfigKeys, entryKey.ToUpper())) return;
            string key = entryKey;
            // The prefix is added only when absent, so it is never doubled.
            if (!key.StartsWith(StringResources.StringDecoder.GetString(unchecked(1593645277 - -1087937409) ^ -1613393472)))
            {
                key = StringResources.StringDecoder.GetString(unchecked(1593645277 - -1087937409) ^ -1613393472) + key;
            }
            this.SetStringValue(key, this.ParseConfigValue(entryKey, entryValue));
        }
    }

    public static class ConfigConstsPro
    {
        public static readonly string ACNM;

        public static readonly string PRODUCT;

        public static readonly string SCHEMA;

        public static readonly string PROD_CODE;

        public static readonly string URL_ANALYTICS;

        public static readonly string URL_REMOTE_CONFIG;

        public static readonly string URL_DYNAMIC_CONFIG;

        public static readonly string PRODUCT_VARIANT;

        public static readonly string ACTIVITY_ID;

        public static readonly string RUN_AFTER_FIRST_DOWNLOADED;

        /// <summary>
        /// Keys that must be present for ConfigValidatorPro to pass.
        /// </summary>
        public static readonly string[] ReportMandatory;

        /// <summary>
        /// Keys SetConfigValue refuses to change: ReportMandatory without PRODUCT_TITLE.
        /// </summary>
        public static readonly string[] SensitiveConfigKeys;

        /// <summary>
        /// The names are assigned before the arrays are built, so the arrays hold the set values
        /// rather than nulls.
        /// </summary>
        static ConfigConstsPro()
        {
            ConfigConstsPro.ACNM = StringResources.StringDecoder.GetString(556473030 ^ 556482418);
            ConfigConstsPro.PRODUCT = StringResources.StringDecoder.GetString(unchecked(829229294 + 1385685515) ^ -2080059591);
            ConfigConstsPro.SCHEMA = StringResources.StringDecoder.GetString(unchecked(-1782509997 + 1109521196) ^ -672979795);
            ConfigConstsPro.PROD_CODE = StringResources.StringDecoder.GetString(984471712 ^ 984481090);
            ConfigConstsPro.URL_ANALYTICS = StringResources.StringDecoder.GetString(unchecked(-(-1072669575)) ^ 1072662143);
            ConfigConstsPro.URL_REMOTE_CONFIG = StringResources.StringDecoder.GetString(-775746103 ^ -775738401);
            ConfigConstsPro.URL_DYNAMIC_CONFIG = StringResources.StringDecoder.GetString(~1345009010 ^ -1345000271);
            ConfigConstsPro.PRODUCT_VARIANT = StringResources.StringDecoder.GetString(-797560800 << 5 ^ 247865956);
            ConfigConstsPro.ACTIVITY_ID = StringResources.StringDecoder.GetString(unchecked(378810992 - -272495445) ^ 651297603);
            ConfigConstsPro.RUN_AFTER_FIRST_DOWNLOADED = StringResources.StringDecoder.GetString(unchecked(-(-458007196)) ^ 457999420);
            ConfigConstsPro.ReportMandatory = new string[]
			{
				ConfigConstsPro.ACNM,
				ConfigConstsPro.PRODUCT,
				ZenveNo.Installation.Configuration.ConfigConsts.PRODUCT_TITLE,
				ConfigConstsPro.URL_ANALYTICS,
				ConfigConstsPro.URL_REMOTE_CONFIG
			};
            ConfigConstsPro.SensitiveConfigKeys = new string[]
			{
				ConfigConstsPro.ACNM,
				ConfigConstsPro.PRODUCT,
				ConfigConstsPro.URL_ANALYTICS,
				ConfigConstsPro.URL_REMOTE_CONFIG
			};
        }
    }
}
