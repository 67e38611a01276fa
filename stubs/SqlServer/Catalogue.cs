// Stand-in for SQL Server used for runs and tests: the catalogue (logins, databases, owners, collations, version)
// that every answer of the stand-in is computed from.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace SelsaRen.Stubs.SqlServer
{
    internal sealed class Login
    {
        public string Name;
        public string Password;
        public bool SysAdmin;
    }

    internal sealed class DatabaseUser
    {
        public string Login;
        public string Role;
    }

    internal sealed class Database
    {
        public string Name;
        public string Owner;
        public string Collation;
        public bool Guest;
        public List<DatabaseUser> Users = new List<DatabaseUser>();
    }

    internal sealed class Catalogue
    {
        public static readonly StringComparer Names = StringComparer.OrdinalIgnoreCase;

        public string ServerName = "STANDIN";
        public string Version = "13.0.1601";
        public string Collation = "SQL_Latin1_General_CP1_CI_AS";
        public List<Login> Logins = new List<Login>();
        public List<Database> Databases = new List<Database>();

        public static Catalogue Load(string path)
        {
            var doc = new XmlDocument();
            doc.Load(path);
            var root = doc.DocumentElement;
            if (root == null || root.Name != "catalogue") throw new FormatException(path + ": root element must be <catalogue>");
            var cat = new Catalogue();
            cat.ServerName = Attr(root, "serverName", cat.ServerName);
            cat.Version = Attr(root, "version", cat.Version);
            cat.Collation = Attr(root, "collation", cat.Collation);
            foreach (XmlElement e in root.GetElementsByTagName("login"))
                cat.Logins.Add(new Login { Name = Attr(e, "name", ""), Password = Attr(e, "password", ""), SysAdmin = Attr(e, "sysadmin", "false") == "true" });
            foreach (XmlElement e in root.GetElementsByTagName("database"))
            {
                var name = Attr(e, "name", "");
                // Only master and tempdb default to an enabled guest user; SQL Server also enables
                // guest in msdb, so a catalogue must set guest to true on msdb to match.
                bool openByDefault = Names.Equals(name, "master") || Names.Equals(name, "tempdb");
                var db = new Database
                {
                    Name = name,
                    Owner = Attr(e, "owner", null),
                    Collation = Attr(e, "collation", cat.Collation),
                    Guest = Attr(e, "guest", openByDefault ? "true" : "false") == "true",
                };
                foreach (XmlElement u in e.GetElementsByTagName("user"))
                    db.Users.Add(new DatabaseUser { Login = Attr(u, "login", ""), Role = Attr(u, "role", null) });
                cat.Databases.Add(db);
            }
            return cat;
        }

        static string Attr(XmlElement e, string name, string fallback)
        {
            return e.HasAttribute(name) ? e.GetAttribute(name) : fallback;
        }

        public Login FindLogin(string name)
        {
            return Logins.FirstOrDefault(l => Names.Equals(l.Name, name));
        }

        public Database FindDatabase(string name)
        {
            return Databases.FirstOrDefault(d => Names.Equals(d.Name, name));
        }

        public bool HasAccess(Login login, Database db)
        {
            return login.SysAdmin || db.Guest || Names.Equals(db.Owner, login.Name) || db.Users.Any(u => Names.Equals(u.Login, login.Name));
        }

        public bool IsDbOwner(Login login, Database db)
        {
            return login.SysAdmin || Names.Equals(db.Owner, login.Name)
                || db.Users.Any(u => Names.Equals(u.Login, login.Name) && Names.Equals(u.Role, "db_owner"));
        }

        /// <summary>major.minor.build from the version attribute.</summary>
        public int[] VersionParts()
        {
            var parts = Version.Split('.').Select(p => { int v; return int.TryParse(p, out v) ? v : 0; }).ToList();
            while (parts.Count < 3) parts.Add(0);
            return parts.ToArray();
        }

        /// <summary>The 5-byte TDS collation (MS-TDS 2.2.5.1.2): LCID (20 bits), flags (8), version (4), SortId.</summary>
        public static byte[] CollationBytes(string name)
        {
            var n = (name ?? "").ToUpperInvariant();
            int flags = 0;
            if (n.Contains("_BIN2")) flags = 0x20;
            else if (n.Contains("_BIN")) flags = 0x10;
            else
            {
                if (!n.Contains("_CS")) flags |= 0x01; // ignore case
                if (n.Contains("_AI")) flags |= 0x02; // ignore accent
                if (!n.Contains("_KS")) flags |= 0x04; // ignore kana
                if (!n.Contains("_WS")) flags |= 0x08; // ignore width
            }
            // Only these three SQL collations get a sort id; SQL Server gives every SQL_ collation
            // its own id, while here the rest get 0, which TDS reads as a Windows collation.
            byte sortId = 0;
            if (n == "SQL_LATIN1_GENERAL_CP1_CS_AS") sortId = 51;
            else if (n == "SQL_LATIN1_GENERAL_CP1_CI_AS") sortId = 52;
            else if (n == "SQL_LATIN1_GENERAL_CP1_CI_AI") sortId = 54;
            // The LCID is always 0x0409 whatever the name; SQL Server sends the collation's own
            // locale, for example 0x040C for French_CI_AS.
            int info = 0x0409 | (flags << 20);
            return new[] { (byte)info, (byte)(info >> 8), (byte)(info >> 16), (byte)(info >> 24), sortId };
        }
    }
}
