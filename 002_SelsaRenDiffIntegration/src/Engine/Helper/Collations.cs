/*
 * Lists the collation names offered for a script folder's database; the default collation is one
 * of the seven entries.
 */
using System.Collections.Generic;

namespace SelsaRen.Diff.Engine.Helper
{
    /// <summary>The collations a script folder's database can be given.</summary>
    public static class Collations
    {
        public const string DefaultCollation = "SQL_Latin1_General_CP1_CI_AS";

        /// <summary>
        /// Each call builds a new array, so a caller that changes it affects no other caller.
        /// </summary>
        public static IEnumerable<string> Get()
        {
            return new[]
            {
                "Latin1_General_BIN", "Latin1_General_CI_AI", "Latin1_General_CI_AS", "Latin1_General_CS_AS",
                "SQL_Latin1_General_CP1_CI_AI", DefaultCollation, "SQL_Latin1_General_CP1_CS_AS"
            };
        }
    }
}
