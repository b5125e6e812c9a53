/*
 * Holds the installer's settings as a string dictionary and a list of product descriptions.
 * GetConfig lazily builds one shared instance as a ConfigParserPro and fills it from the
 * assembly's embedded .xml resources through Load. Later documents go through Merge, which trims
 * entry values and hands each matching product's stored node and the new node to the
 * ReadProductData hook. Readers look a key up first under OverridePrefix and then under its plain
 * name, and convert the text to int, bool or Color with a fallback. ConfigValidator checks
 * required keys on the parser it is given, and PreInstallSettings compares a product's minimum
 * memory with the machine's.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using ZenveNo.Infrastructure;

namespace ZenveNo.Installation.Configuration
{
    /// <summary>
    /// The installer's settings: the configuration XML embedded in the program, with the remote
    /// and dynamic configuration merged in when they arrive.
    /// </summary>
    public class ConfigParser
    {
        /// <summary>
        /// Entries written through SetConfigValue are stored under this prefix and shadow the
        /// shipped entry of the same name.
        /// </summary>
        internal static readonly string OverridePrefix = StringResources.StringDecoder.GetString(9630);

        /// <summary>
        /// The shared instance; it stays null until the first GetConfig call and is reused after
        /// that.
        /// </summary>
        private static ConfigParser _config;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();
        private readonly List<string> _excludedResources = new List<string>();
        private readonly List<ProductSettings> _products = new List<ProductSettings>();
        /// <summary>
        /// Validate points this validator at the current parser before each run, so a subclass can
        /// assign a different validator here.
        /// </summary>
        protected ConfigValidator _validator = new ConfigValidator();

        public readonly SessionParams SessionParams = new SessionParams();
        public string LocaleCode;

        public static ConfigParser GetConfig()
        {
            if (_config == null)
            {
                // The instance is created as the Pro subclass, so any overrides it has of the
                // virtual members take part in loading.
                var config = new ZenveNo.Professional.Configuration.ConfigParserPro();
                config.LoadEmbeddedConfig(typeof(ConfigParser).Assembly);
                _config = config;
            }
            return _config;
        }

        internal void LoadEmbeddedConfig(System.Reflection.Assembly assembly)
        {
            foreach (string name in assembly.GetManifestResourceNames())
            {
                // Names passed to ExcludeXmlResource are honoured only if they were added before
                // this loop runs.
                if (!name.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) || _excludedResources.Contains(name)) continue;
                var doc = new XmlDocument();
                using (Stream stream = assembly.GetManifestResourceStream(name)) doc.Load(stream);
                // Each document is layered on the ones before it: an entry with the same name
                // replaces the earlier value, and its products are appended.
                Load(doc);
            }
        }

        /// <summary>
        /// Reads the shipped entries and products of a configuration document.
        /// </summary>
        internal void Load(XmlDocument doc)
        {
            foreach (XmlNode entry in doc.SelectNodes("/Config/Entry"))
            {
                // Shipped values are stored exactly as written, with no trimming and no
                // ParseConfigValue step, unlike entries that arrive through Merge.
                SetStringValue(XmlParser.GetStringValue(entry, "name"), XmlParser.GetStringValue(entry, "value"));
            }
            foreach (XmlNode node in doc.SelectNodes("/Config/Product"))
            {
                var settings = new ProductSettings(node);
                // At load time the product's own node is the static data and there is no dynamic
                // node; the base hook does nothing with either.
                ReadProductData(ref settings, node, null);
                _products.Add(settings);
            }
        }

        /// <summary>
        /// Merges a remote or dynamic configuration: entries through SetConfigValue, products'
        /// data through ReadProductData.
        /// </summary>
        internal void Merge(XmlDocument doc)
        {
            foreach (XmlNode entry in doc.SelectNodes("/Config/Entry"))
            {
                SetConfigValue(XmlParser.GetStringValue(entry, "name"), XmlParser.GetStringValue(entry, "value"));
            }
            foreach (XmlNode node in doc.SelectNodes("/Config/Product"))
            {
                // Every stored product with a matching name is updated, and a dynamic product
                // whose name matches none is ignored.
                for (int i = 0; i < _products.Count; i++)
                {
                    if (_products[i].Name != XmlParser.GetStringValue(node, "name")) continue;
                    var settings = _products[i];
                    // The settings are passed by ref so an override can substitute a new instance,
                    // which is then written back into the list.
                    ReadProductData(ref settings, settings.StaticData, node);
                    _products[i] = settings;
                }
            }
        }

        public bool Validate()
        {
            _validator.Config = this;
            return _validator.Validate();
        }

        public void ExcludeXmlResource(string name)
        {
            _excludedResources.Add(name);
        }

        public List<ProductSettings> GetProductsSettings()
        {
            return _products;
        }

        public string GetConfigValue(string key, string defaultValue)
        {
            string value;
            // The prefixed key wins. For example, if both OverridePrefix + "Title" and "Title" are
            // present, the prefixed value is returned; the default is used only when neither is
            // present.
            if (_values.TryGetValue(OverridePrefix + key, out value) || _values.TryGetValue(key, out value)) return value;
            return defaultValue;
        }

        public string GetStringValue(string key, string defaultValue)
        {
            return GetConfigValue(key, defaultValue);
        }

        public int GetIntValue(string key, int defaultValue)
        {
            int value;
            // A missing key yields "", which fails to parse, so "42" gives 42 while "" or "abc"
            // gives defaultValue.
            return int.TryParse(GetConfigValue(key, ""), out value) ? value : defaultValue;
        }

        public bool GetConfigValueAsBool(string key, bool defaultValue)
        {
            // The match ignores case and surrounding spaces, so " Yes " gives true, "0" gives
            // false, and "maybe" or a missing key gives defaultValue.
            switch (GetConfigValue(key, "").Trim().ToLowerInvariant())
            {
                case "true": case "1": case "yes": return true;
                case "false": case "0": case "no": return false;
                default: return defaultValue;
            }
        }

        /// <summary>
        /// An HTML colour (#RRGGBB or a name); Color.Empty when unset or unreadable.
        /// </summary>
        public Color GetColorValue(string key)
        {
            try
            {
                // FromHtml reads "#FF0000" or a colour name; any exception from unreadable text is
                // caught below and turned into Color.Empty.
                return ColorTranslator.FromHtml(GetConfigValue(key, ""));
            }
            catch (Exception)
            {
                return Color.Empty;
            }
        }

        public void SetStringValue(string key, string value)
        {
            _values[key] = value;
        }

        public virtual void SetConfigValue(string entryKey, string entryValue)
        {
            SetStringValue(entryKey, ParseConfigValue(entryKey, entryValue));
        }

        public virtual string ParseConfigValue(string entryKey, string entryValue)
        {
            // Null becomes "" and other values lose surrounding whitespace before they are stored.
            return entryValue == null ? "" : entryValue.Trim();
        }

        internal virtual void ReadProductData(ref ProductSettings productsettings, XmlNode productStaticData, XmlNode productDynamicData)
        {
        }
    }

    /// <summary>
    /// Values gathered while the installer runs, such as the analytics base parameters.
    /// </summary>
    public class SessionParams
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public void Set(string key, string value)
        {
            // Get and Set lock the same dictionary, so callers on different threads do not corrupt
            // it.
            lock (_values) _values[key] = value;
        }

        public string Get(string key)
        {
            string value;
            lock (_values) return _values.TryGetValue(key, out value) ? value : "";
        }
    }

    public class ProductSettings
    {
        public string Name;
        public bool IsOptional;
        public List<string> DownloadURLs;
        public string Arguments;
        public string LayoutTemplate;
        public XmlNode Layout;
        public XmlNode StaticData;
        public PreInstallSettings PreInstall;
        public object Other;

        public ProductSettings(XmlNode node)
        {
            StaticData = node;
            Name = XmlParser.GetStringValue(node, "name");
            // Only the exact lowercase text "true" marks the product optional; "True" or "1" leave
            // it required.
            IsOptional = XmlParser.GetStringValue(node, "optional") == "true";
            Arguments = XmlParser.GetStringValue(node, "arguments");
            // Each child URL element gives one address after trimming, and empty ones are dropped,
            // so the list may be empty.
            DownloadURLs = node.SelectNodes("URL").Cast<XmlNode>().Select(n => n.InnerText.Trim()).Where(u => u != "").ToList();
            Layout = node.SelectSingleNode("Layout");
            LayoutTemplate = XmlParser.GetStringValue(Layout, "template");
            PreInstall = new PreInstallSettings(node.SelectSingleNode("PreInstall"));
        }
    }

    /// <summary>
    /// A product's requirements before it is installed; for now the machine's memory.
    /// </summary>
    public class PreInstallSettings
    {
        private readonly int _minRamMB;
        public string UnfulfilledRequirementType = "";
        public string UnfulfilledRequirementDelta = "";

        public PreInstallSettings(XmlNode node)
        {
            // A missing or non-numeric value leaves the minimum at 0, which any machine meets.
            int.TryParse(XmlParser.GetStringValue(node, "minRamMB"), out _minRamMB);
        }

        public bool IsFulfilled()
        {
            long ram = HardwareUtils.Instance.TotalPhysicalRamInMB();
            if (ram >= _minRamMB) return true;
            UnfulfilledRequirementType = "ram_mb";
            // For example, a minimum of 4096 on a machine reporting 3000 MB records "ram_mb" with
            // a delta of "1096".
            UnfulfilledRequirementDelta = (_minRamMB - ram).ToString();
            return false;
        }
    }

    public class ConfigValidator
    {
        internal ConfigParser Config;

        public virtual bool Validate()
        {
            // Only the product title is required here; the check passes when no required key is
            // missing.
            return string.IsNullOrEmpty(ValidateMandatoryConfigEntries(new[] { ConfigConsts.PRODUCT_TITLE }));
        }

        /// <summary>
        /// The missing or empty entries among keys, comma-separated; empty when all are set.
        /// </summary>
        public string ValidateMandatoryConfigEntries(string[] keys)
        {
            // For example, with keys {"ProductTitle", "Icon"} and only ProductTitle set, the
            // result is "Icon"; with neither set it is "ProductTitle,Icon".
            return string.Join(",", keys.Where(k => string.IsNullOrEmpty(Config.GetConfigValue(k, ""))));
        }
    }

    public static class ConfigConsts
    {
        public const string PRODUCT_TITLE = "ProductTitle";
    }
}
