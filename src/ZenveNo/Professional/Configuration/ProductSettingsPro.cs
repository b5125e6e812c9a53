using System.Collections.Generic;

namespace ZenveNo.Professional.Configuration
{
    /// <summary>
    /// The per-product extras that ConfigParserPro.ReadProductData stores in ProductSettings.Other.
    /// </summary>
    public class ProductSettingsPro
    {
        public string Skin;
        public string GroupName;
        public Dictionary<string, string> AnalyticsParams;
    }
}
