// Stand-in for SelsaRenDiff.exe, the schema compare application, which is not in the repository.
// Started as `SelsaRenDiff.exe "<project file>" /gui_no_compwizard /tempproj[ /logging]`, it reads the
// project file and prints the source, destination and options it holds; with no project it says so.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace SelsaRen.Stubs.SelsaRenDiff
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            StringBuilder text = new StringBuilder();
            string project = args.FirstOrDefault(a => !a.StartsWith("/", StringComparison.Ordinal) || File.Exists(a));
            text.AppendLine("SelsaRenDiff stand-in; switches: " + string.Join(" ", args.Where(a => a != project)));
            int result = 0;
            if (project == null)
                text.AppendLine("No project was given.");
            else if (!File.Exists(project))
            {
                text.AppendLine("The project " + project + " does not exist.");
                result = 1;
            }
            else
            {
                XmlDocument doc = new XmlDocument { XmlResolver = null };
                doc.Load(project);
                text.AppendLine("Project: " + project);
                text.AppendLine("Source: " + Side(doc.DocumentElement["Database1"]));
                text.AppendLine("Destination: " + Side(doc.DocumentElement["Database2"]));
                XmlElement options = doc.DocumentElement["ProjectOptions"];
                if (options != null && options.FirstChild != null)
                    foreach (XmlElement section in options.FirstChild.ChildNodes.OfType<XmlElement>())
                        text.AppendLine("Options " + section.Name + ": " + string.Join(", ",
                            section.ChildNodes.OfType<XmlElement>().Select(o => o.Name + "=" + o.InnerText)));
            }
            Console.Write(text);
            return result;
        }

        private static string Side(XmlElement side)
        {
            if (side == null)
                return "(none)";
            string login = side.GetAttribute("TrustedConnection") == "true" ? "Windows authentication" : "login " + side.GetAttribute("Login");
            return string.Format("{0} {1}, database {2}, {3}", side.GetAttribute("DiffSourceType"), side.GetAttribute("Server"), side.GetAttribute("Database"), login);
        }
    }
}
