// Stand-in for SelsaRenDataDiff.exe, the data compare application (absent): started as
// SelsaRenDataDiff.exe "<project file>" /gui_no_compwizard /tempproj[ /logging], it reads the project
// file written by DataDiffProject.Save and prints the source, destination and options it holds.
using System;
using System.IO;
using System.Xml;

namespace SelsaRen.Stubs.DataDiff
{
    internal static class Program
    {
        private static readonly string[] Switches = { "/gui_no_compwizard", "/tempproj", "/logging" };

        private static int Main(string[] args)
        {
            string project = Array.Find(args, a => Array.IndexOf(Switches, a.ToLowerInvariant()) < 0);
            Console.WriteLine("SelsaRen Data Diff (stand-in) " + string.Join(" ", args));
            if (project == null)
            {
                Console.WriteLine("No project file was given.");
                return 0;
            }
            if (!File.Exists(project))
            {
                Console.WriteLine("Project file not found: " + project);
                return 1;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(project);
            Console.WriteLine("Project: " + project);
            Print("Source", doc.SelectSingleNode("/DataDiffProject/Database1") as XmlElement);
            Print("Destination", doc.SelectSingleNode("/DataDiffProject/Database2") as XmlElement);
            Console.WriteLine("Options:");
            foreach (XmlElement section in doc.SelectNodes("/DataDiffProject/ProjectOptions/*/*"))
                foreach (XmlElement option in section.ChildNodes)
                    Console.WriteLine("  " + section.Name + "." + option.Name + " = " + option.InnerText);
            return 0;
        }

        private static void Print(string side, XmlElement db)
        {
            if (db == null)
            {
                Console.WriteLine(side + ": (none)");
                return;
            }
            bool trusted = db.GetAttribute("TrustedConnection") == "true";
            Console.WriteLine(side + ": " + db.GetAttribute("SourceType") + " server=" + db.GetAttribute("Server")
                + " database=" + db.GetAttribute("Database")
                + (trusted ? " (Windows authentication)" : " login=" + db.GetAttribute("Login")));
            foreach (XmlElement file in db.SelectNodes("BackupFile"))
                Console.WriteLine("  backup file: " + file.InnerText);
        }
    }
}
