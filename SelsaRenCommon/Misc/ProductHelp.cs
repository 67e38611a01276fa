using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace SelsaRen.Common.Misc
{
    /// <summary>Opens the product's help topics and support pages in the browser.</summary>
    public static class ProductHelp
    {
        public const string OnlineSupportUrl = "http://www.selsaren.example/forum/default.asp";

        private static string s_htmlHelpPath = "http://www.selsaren.example/help/index.htm";

        /// <summary>Sets the help page; topics are looked up in its folder.</summary>
        public static void SetHtmlHelpPath(string path)
        {
            s_htmlHelpPath = path;
        }

        public static string GetTopicUrl(string topic)
        {
            int slash = s_htmlHelpPath.LastIndexOf('/');
            return (slash < 0 ? string.Empty : s_htmlHelpPath.Substring(0, slash + 1)) + topic;
        }

        public static void ShowTopic(string topic)
        {
            Open(GetTopicUrl(topic));
        }

        public static void ShowTopic(Control control, string topic)
        {
            ShowTopic(topic);
        }

        public static void OnlineSupport()
        {
            Open(OnlineSupportUrl);
        }

        /// <summary>Opens the page in the browser: by the shell on Windows, by xdg-open elsewhere.</summary>
        private static void Open(string url)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start(new ProcessStartInfo("xdg-open", url) { UseShellExecute = false });
            else
                Process.Start(url);
        }
    }
}
