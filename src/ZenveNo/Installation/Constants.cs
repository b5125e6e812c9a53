namespace ZenveNo.Installation.Configuration
{
    public static class Constants
    {
        /// <summary>The locale used when the configuration names no package.</summary>
        public const string PROD = "pt_BR";
        /// <summary>The command-line argument that starts the forced flow.</summary>
        public const string NAME = "Torviren";
        public const string SD_COMPLETED = "sd_completed";
        public const string POPUP_DISPLAYED = "popup_displayed";
        public const string INSTALL_OFFER_NOT_DELIVERED = "install_offer_not_delivered";
        public const string SD_STARTED = "sd_started";
    }
}

namespace ZenveNo.Installation
{
    /// <summary>
    /// Configuration entries holding the app values of the stage reports.
    /// </summary>
    public static class DSConstants
    {
        public const string CLIENTREGISTRATION_DSAPP = "ClientRegistrationDsApp";
        public const string CHECK_ATTACH_DATA_CONFIGAVAILABLE_VALUE = "ConfigAvailableDsApp";
        public const string CHECK_ATTACH_DATA_CONFIGLOADED_VALUE = "ConfigLoadedDsApp";
        public const string SETUP_START_DSAPP = "SetupStartDsApp";
    }
}

namespace ZenveNo.Const
{
    public static class PageKeys
    {
        public enum KeyValue
        {
            SUPORTE
        }

        /// <summary>
        /// The configuration entry of a page link, such as "r-suporte".
        /// </summary>
        public static string GetPageKey(KeyValue key)
        {
            return "r-" + key.ToString().ToLowerInvariant();
        }
    }
}
