/*
 * Gives the option panel its texts by looking each one up in the embedded ControlStrings
 * resources. A single ResourceManager is created on first use and then reused. Each property asks
 * it for the string whose key equals the property's name, in the culture held by Culture. Many
 * titles have a sibling ending in Desc that holds its description. The lookup runs on every read,
 * so a change to Culture affects the next read.
 */
using System.Globalization;
using System.Resources;

namespace SelsaRen.DataDiff.UI.Properties
{
    /// <summary>The option panel's texts, from ControlStrings.resx.</summary>
    internal static class ControlStrings
    {
        /// <summary>
        /// Null until ResourceManager is first read.
        /// </summary>
        private static ResourceManager s_resourceManager;

        internal static ResourceManager ResourceManager
        {
            // Because creation is lazy, the resources are not touched until some text is first
            // read; a missing resource file surfaces then, as a MissingManifestResourceException
            // from GetString.
            get
            {
                // The base name must match the namespace-qualified name of the embedded resources,
                // and the manager searches the assembly holding this class and its satellite
                // assemblies.
                if (s_resourceManager == null)
                    s_resourceManager = new ResourceManager("SelsaRen.DataDiff.UI.Properties.ControlStrings", typeof(ControlStrings).Assembly);
                return s_resourceManager;
            }
        }

        /// <summary>
        /// When left null, GetString uses the current UI culture of the calling thread; when a key
        /// is missing in that culture, the manager falls back through parent cultures to the
        /// neutral resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when no resource has this key, so a resx entry renamed without a
        /// matching change here shows up only at run time.
        /// </summary>
        internal static string OptionalScriptElements { get { return ResourceManager.GetString("OptionalScriptElements", Culture); } }
        internal static string ScriptHeader { get { return ResourceManager.GetString("ScriptHeader", Culture); } }
        internal static string ScriptHeaderDesc { get { return ResourceManager.GetString("ScriptHeaderDesc", Culture); } }
        internal static string Comments { get { return ResourceManager.GetString("Comments", Culture); } }
        internal static string CommentsDesc { get { return ResourceManager.GetString("CommentsDesc", Culture); } }
        internal static string PrintStatements { get { return ResourceManager.GetString("PrintStatements", Culture); } }
        internal static string PrintStatementsDesc { get { return ResourceManager.GetString("PrintStatementsDesc", Culture); } }
        internal static string DatabaseConfiguration { get { return ResourceManager.GetString("DatabaseConfiguration", Culture); } }
        internal static string DisableForeignKeysAndTriggers { get { return ResourceManager.GetString("DisableForeignKeysAndTriggers", Culture); } }
        internal static string DisableForeignKeysAndTriggersDesc { get { return ResourceManager.GetString("DisableForeignKeysAndTriggersDesc", Culture); } }
        internal static string DropNotUniqueIndexes { get { return ResourceManager.GetString("DropNotUniqueIndexes", Culture); } }
        internal static string DropNotUniqueIndexesDesc { get { return ResourceManager.GetString("DropNotUniqueIndexesDesc", Culture); } }
        internal static string DisableCheckConstraints { get { return ResourceManager.GetString("DisableCheckConstraints", Culture); } }
        internal static string DisableCheckConstraintsDesc { get { return ResourceManager.GetString("DisableCheckConstraintsDesc", Culture); } }
        internal static string Batching { get { return ResourceManager.GetString("Batching", Culture); } }
        internal static string BatchingDesc { get { return ResourceManager.GetString("BatchingDesc", Culture); } }
        internal static string Transactions { get { return ResourceManager.GetString("Transactions", Culture); } }
        internal static string IncludeTransactionHandling { get { return ResourceManager.GetString("IncludeTransactionHandling", Culture); } }
        internal static string IncludeTransactionHandlingDesc { get { return ResourceManager.GetString("IncludeTransactionHandlingDesc", Culture); } }
        /// <summary>
        /// Keys must match the resx entries character for character, since ResourceManager lookups
        /// are case-sensitive by default.
        /// </summary>
        internal static string DataComparisonOptions { get { return ResourceManager.GetString("DataComparisonOptions", Culture); } }
        internal static string IgnoreROWGUIDColumns { get { return ResourceManager.GetString("IgnoreROWGUIDColumns", Culture); } }
        internal static string IgnoreROWGUIDColumnsDesc { get { return ResourceManager.GetString("IgnoreROWGUIDColumnsDesc", Culture); } }
        internal static string IgnoreBLOBColumns { get { return ResourceManager.GetString("IgnoreBLOBColumns", Culture); } }
        internal static string IgnoreBLOBColumnsDesc { get { return ResourceManager.GetString("IgnoreBLOBColumnsDesc", Culture); } }
        internal static string IgnoreTimestampColumns { get { return ResourceManager.GetString("IgnoreTimestampColumns", Culture); } }
        internal static string IgnoreTimestampColumnsDesc { get { return ResourceManager.GetString("IgnoreTimestampColumnsDesc", Culture); } }
        internal static string IgnoreCaseInNames { get { return ResourceManager.GetString("IgnoreCaseInNames", Culture); } }
        internal static string IgnoreCaseInNamesDesc { get { return ResourceManager.GetString("IgnoreCaseInNamesDesc", Culture); } }
        internal static string IgnoreCaseInTextDataTypes { get { return ResourceManager.GetString("IgnoreCaseInTextDataTypes", Culture); } }
        internal static string IgnoreCaseInTextDataTypesDesc { get { return ResourceManager.GetString("IgnoreCaseInTextDataTypesDesc", Culture); } }
        internal static string IgnoreTrailingSpaces { get { return ResourceManager.GetString("IgnoreTrailingSpaces", Culture); } }
        internal static string IgnoreTrailingSpacesDesc { get { return ResourceManager.GetString("IgnoreTrailingSpacesDesc", Culture); } }
        internal static string CompareEqualRecords { get { return ResourceManager.GetString("CompareEqualRecords", Culture); } }
        internal static string CompareEqualRecordsDesc { get { return ResourceManager.GetString("CompareEqualRecordsDesc", Culture); } }
        internal static string UseChecksumForLongValues { get { return ResourceManager.GetString("UseChecksumForLongValues", Culture); } }
        internal static string UseChecksumForLongValuesDesc { get { return ResourceManager.GetString("UseChecksumForLongValuesDesc", Culture); } }
        /// <summary>
        /// Unlike the other pairs, CompareObjectsDesc has no property named CompareObjects; the
        /// description sits beside ObjectTypesToCompare and ObjectTypesToCompareHeader.
        /// </summary>
        internal static string ObjectTypesToCompare { get { return ResourceManager.GetString("ObjectTypesToCompare", Culture); } }
        internal static string ObjectTypesToCompareHeader { get { return ResourceManager.GetString("ObjectTypesToCompareHeader", Culture); } }
        internal static string CompareObjectsDesc { get { return ResourceManager.GetString("CompareObjectsDesc", Culture); } }
    }
}
