using System.Net;
using System.Text;
using System.Xml;
using ZenveNo.Installation.Configuration;
using ZenveNo.Professional.Configuration;

namespace ZenveNo.Professional.RemoteConfig
{
    /// <summary>
    /// Fetches the remote and the dynamic configuration over HTTP and merges them into the
    /// configuration.
    /// </summary>
    public class RemoteConfigManager
    {
        private static readonly RemoteConfigManager _instance = new RemoteConfigManager();

        public static RemoteConfigManager GetManager()
        {
            return _instance;
        }

        public bool LoadRemoteConfig()
        {
            return Load(ConfigConstsPro.URL_REMOTE_CONFIG);
        }

        public bool LoadDynamicConfig()
        {
            return Load(ConfigConstsPro.URL_DYNAMIC_CONFIG);
        }

        /// <summary>
        /// False when no address is configured, the server can't be reached or the XML is bad.
        /// </summary>
        private bool Load(string urlKey)
        {
            string url = ConfigParser.GetConfig().GetConfigValue(urlKey, "");
            if (url == "") return false;
            var doc = new XmlDocument();
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 }) doc.LoadXml(client.DownloadString(url));
            }
            catch (WebException)
            {
                return false;
            }
            catch (XmlException)
            {
                return false;
            }
            ConfigParser.GetConfig().Merge(doc);
            return true;
        }
    }
}
