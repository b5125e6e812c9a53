using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ZenveNo.Infrastructure
{
    public static class ResourcesUtils
    {
        public static Assembly libraryAssembly = typeof(ResourcesUtils).Assembly;

        public static bool EmbeddedResourceExists(Assembly assembly, string name)
        {
            return assembly.GetManifestResourceNames().Contains(name);
        }

        public static Stream GetEmbeddedResourceStream(Assembly assembly, string name)
        {
            return (assembly ?? libraryAssembly).GetManifestResourceStream(name);
        }
    }

    public static class CryptUtils
    {
        public static string ComputeHash(string value, string salt)
        {
            using (var sha = SHA256.Create())
            {
                return string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes(value + salt)).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// Turns base64 text into the stream of its bytes.
        /// </summary>
        public static Stream Decode(string data, string encoding)
        {
            return new MemoryStream(Convert.FromBase64String(data.Trim()));
        }
    }

    public static class AssemblyUtils
    {
        public static string GetFileVersion(Assembly assembly)
        {
            return FileVersionInfo.GetVersionInfo(assembly.Location).FileVersion;
        }
    }

    public class HardwareUtils
    {
        public static readonly HardwareUtils Instance = new HardwareUtils();

        public string OsName()
        {
            return Environment.OSVersion.VersionString;
        }

        public bool LidPresent()
        {
            return Directory.Exists("/proc/acpi/button/lid");
        }

        public bool OnBattery()
        {
            return SystemInformation.PowerStatus.PowerLineStatus == PowerLineStatus.Offline;
        }

        public long TotalPhysicalRamInMB()
        {
            if (File.Exists("/proc/meminfo"))
            {
                string line = File.ReadLines("/proc/meminfo").First(l => l.StartsWith("MemTotal:"));
                return long.Parse(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[1]) / 1024;
            }
            return (long)(new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1048576);
        }
    }

    public static class OSUtils
    {
        /// <summary>
        /// The user's security identifier; where the platform has none (Mono on Linux), the user
        /// name.
        /// </summary>
        public static string UserId()
        {
            try
            {
                return WindowsIdentity.GetCurrent().User.Value;
            }
            catch (NotImplementedException)
            {
                return Environment.UserName;
            }
        }

        public static int UserAccountAgeInDays()
        {
            DateTime created = Directory.GetCreationTime(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
            return (int)(DateTime.Now - created).TotalDays;
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }

        public static long GetUpTimeInMinutes()
        {
            return (Environment.TickCount & int.MaxValue) / 60000;
        }
    }

    public static class ProcessUtils
    {
        /// <summary>
        /// The parent process, read from /proc where the system has it; null when unknown.
        /// </summary>
        public static Process Parent(Process process)
        {
            try
            {
                string stat = File.ReadAllText("/proc/" + process.Id + "/stat");
                return Process.GetProcessById(int.Parse(stat.Substring(stat.LastIndexOf(')') + 2).Split(' ')[1]));
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    public static class JSONParser
    {
        public static string Escape(string value)
        {
            var sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Values are written as they are stored (already escaped); one that holds a JSON object
        /// is written as that object.
        /// </summary>
        public static string DictionaryToJson(Dictionary<string, string> dict)
        {
            return "{" + string.Join(",", dict.Select(p => "\"" + Escape(p.Key) + "\":" + (p.Value.StartsWith("{") ? p.Value : "\"" + p.Value + "\""))) + "}";
        }
    }

    public static class XmlParser
    {
        /// <summary>
        /// The node's attribute of that name; empty when the node or attribute is missing.
        /// </summary>
        public static string GetStringValue(XmlNode node, string name)
        {
            XmlAttribute attribute = node == null || node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? "" : attribute.Value;
        }
    }

    public enum KnownFolder
    {
        Downloads
    }

    public static class KnownFolders
    {
        public static string GetPath(KnownFolder folder)
        {
            string path = Environment.GetEnvironmentVariable("XDG_DOWNLOAD_DIR");
            return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads") : path;
        }
    }

    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the action on the control's UI thread.
        /// </summary>
        public static void PerformSafely(this Control control, Action action)
        {
            if (control.InvokeRequired) control.Invoke(action);
            else action();
        }
    }
}
