// Stand-in for SQL Server used for runs and tests: the table of statements it serves. A statement is matched
// case-insensitively after its whitespace is collapsed; each answer is computed from the catalogue.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace SelsaRen.Stubs.SqlServer
{
    /// <summary>What a statement comes to: a result set, a change of database, or an error.</summary>
    internal sealed class Outcome
    {
        public List<Column> Columns;
        public List<object[]> Rows;
        public Database UseDatabase;
        public int ErrorNumber;
        public int ErrorClass;
        public string ErrorText;

        public static Outcome Result(Column column, IEnumerable<object> values)
        {
            return new Outcome { Columns = new List<Column> { column }, Rows = values.Select(v => new[] { v }).ToList() };
        }

        public static Outcome Error(int number, int severity, string text)
        {
            return new Outcome { ErrorNumber = number, ErrorClass = severity, ErrorText = text };
        }
    }

    internal delegate Outcome StatementHandler(Session session, Match match, IDictionary<string, object> parameters);

    internal static class Statements
    {
        sealed class Entry
        {
            public Regex Pattern;
            public StatementHandler Handler;
        }

        static readonly List<Entry> Table = new List<Entry>();

        static Statements()
        {
            Add(Literal("SELECT name FROM sys.databases WHERE HAS_DBACCESS(name) = 1 ORDER BY name"), (s, m, p) =>
                Outcome.Result(new Column("name", false),
                    s.Catalogue.Databases.Where(d => s.Catalogue.HasAccess(s.Login, d))
                        .Select(d => d.Name).OrderBy(n => n, Catalogue.Names)));

            Add(@"^SELECT IS_MEMBER\('(?<role>[^']*)'\)$", (s, m, p) =>
            {
                var role = m.Groups["role"].Value;
                bool member = Catalogue.Names.Equals(role, "db_owner")
                    ? s.Catalogue.IsDbOwner(s.Login, s.Database)
                    : s.Database.Users.Any(u => Catalogue.Names.Equals(u.Login, s.Login.Name) && Catalogue.Names.Equals(u.Role, role));
                // A role name the database does not know gives 0 here, whereas SQL Server's
                // IS_MEMBER returns NULL for a role or group that is not valid.
                return Outcome.Result(new Column("", true), new object[] { member ? 1 : 0 });
            });

            Add(Literal("SELECT CONVERT(nvarchar(128), SERVERPROPERTY('Collation'))"), (s, m, p) =>
                Outcome.Result(new Column("", false), new object[] { s.Catalogue.Collation }));

            Add(Literal("SELECT CONVERT(nvarchar(128), DATABASEPROPERTYEX(DB_NAME(), 'Collation'))"), (s, m, p) =>
                Outcome.Result(new Column("", false), new object[] { s.Database.Collation }));

            Add(@"^SELECT SUSER_SNAME\(owner_sid\) FROM sys\.databases WHERE name=(?:@(?<param>\w+)|N?'(?<literal>(?:[^']|'')*)')$", (s, m, p) =>
            {
                string name;
                if (m.Groups["param"].Success)
                {
                    object value;
                    if (!p.TryGetValue("@" + m.Groups["param"].Value, out value))
                        return Outcome.Error(137, 15, "Must declare the scalar variable \"@" + m.Groups["param"].Value + "\".");
                    name = value == null ? null : Convert.ToString(value);
                }
                else name = m.Groups["literal"].Value.Replace("''", "'");
                var db = name == null ? null : s.Catalogue.FindDatabase(name);
                return Outcome.Result(new Column("", false), db == null ? new object[0] : new object[] { db.Owner });
            });

            // @@VERSION gives one line of fixed text followed by the catalogue's version, unlike
            // SQL Server, which returns a multi-line description of its build, edition and
            // operating system.
            Add(@"^SELECT @@VERSION$", (s, m, p) =>
                Outcome.Result(new Column("", false), new object[] { "Microsoft SQL Server stand-in " + s.Catalogue.Version }));

            Add(@"^USE (?:\[(?<db>[^\]]+)\]|(?<db>[^\s\[\];]+))$", (s, m, p) =>
            {
                var name = m.Groups["db"].Value;
                var db = s.Catalogue.FindDatabase(name);
                if (db == null)
                    return Outcome.Error(911, 16, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
                if (!s.Catalogue.HasAccess(s.Login, db))
                    return Outcome.Error(916, 14, "The server principal \"" + s.Login.Name + "\" is not able to access the database \"" + db.Name + "\" under the current security context.");
                return new Outcome { UseDatabase = db };
            });
        }

        /// <summary>Adds a statement: a regular expression over the normalized text (see <see cref="Normalize"/>).</summary>
        public static void Add(string pattern, StatementHandler handler)
        {
            Table.Add(new Entry { Pattern = new Regex(pattern, RegexOptions.IgnoreCase | RegexOptions.CultureInvariant), Handler = handler });
        }

        static string Literal(string statement)
        {
            return "^" + Regex.Escape(Normalize(statement)) + "$";
        }

        /// <summary>Collapses whitespace, drops it around ( , = and before ) and drops a trailing semicolon.</summary>
        public static string Normalize(string sql)
        {
            var text = Regex.Replace(sql ?? "", @"\s+", " ").Trim().TrimEnd(';').Trim();
            return Regex.Replace(Regex.Replace(text, @" ?([(,=]) ?", "$1"), @" \)", ")");
        }

        public static Outcome Run(Session session, string sql, IDictionary<string, object> parameters)
        {
            var text = Normalize(sql);
            foreach (var entry in Table)
            {
                var match = entry.Pattern.Match(text);
                if (match.Success) return entry.Handler(session, match, parameters);
            }
            var shown = text.Length > 200 ? text.Substring(0, 200) + "..." : text;
            // Any statement outside the table fails with error 102, which SQL Server raises for
            // incorrect syntax near a token rather than for statements it does not serve; SQL
            // Server itself runs any valid T-SQL.
            return Outcome.Error(102, 16, "The SQL Server stand-in does not serve this statement: " + shown);
        }
    }
}
