/*
 * Writes a schema comparison to FileName as a DiffProject XML document. Save takes the CoreProject
 * to write and builds one element per side with SaveDatabase. It adds the options' own XML under
 * ProjectOptions, and only after the file is written does it update IsDirty, IsNew and IsExists.
 * The folder maps written for each side come from this object's own MapDbTypeToFileName1 and
 * MapDbTypeToFileName2 properties, which the constructor leaves null.
 */
using System.Collections.Generic;
using System.Xml;
using SelsaRen.Common.Cryptography;
using SelsaRen.Common.SourceControl;
using SelsaRen.Diff.Engine;
using SelsaRen.Diff.Engine.Db;

namespace SelsaRen.Diff.Common
{
    /// <summary>A schema comparison project file: the two data sources, the options and the script folder maps.</summary>
    public class DiffProject
    {
        public DiffProject()
        {
            // The map properties stay null here, and SaveDatabase then writes no Folder elements.
            IsNew = true;
        }

        public string FileName { get; set; }
        public bool IsDirty { get; set; }
        public bool IsExists { get; set; }
        public bool IsNew { get; set; }
        public DbTypeToFileNameMap MapDbTypeToFileName1 { get; set; }
        public DbTypeToFileNameMap MapDbTypeToFileName2 { get; set; }

        /// <summary>
        /// Writes the project to FileName. A password is kept, encrypted, when the user asked to
        /// store it or the side forces it.
        /// </summary>
        public void Save(CoreProject project)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DiffProject");
            doc.AppendChild(root);
            root.AppendChild(SaveDatabase(doc, "Database1", project.Database1, MapDbTypeToFileName1));
            root.AppendChild(SaveDatabase(doc, "Database2", project.Database2, MapDbTypeToFileName2));
            XmlElement options = doc.CreateElement("ProjectOptions");
            options.InnerXml = project.Options.OptionsToXml();
            root.AppendChild(options);
            // If writing throws, the flags below keep their earlier values.
            doc.Save(FileName);
            IsDirty = false;
            IsNew = false;
            IsExists = true;
        }

        private static XmlElement SaveDatabase(XmlDocument doc, string name, DiffDatabase database, DbTypeToFileNameMap map)
        {
            DiffSession info = database.DatabaseInfo;
            XmlElement element = doc.CreateElement(name);
            element.SetAttribute("DiffSourceType", info.DiffSourceType.ToString());
            element.SetAttribute("Server", info.ServerName ?? string.Empty);
            element.SetAttribute("Database", info.DatabaseName ?? string.Empty);
            element.SetAttribute("TrustedConnection", XmlConvert.ToString(info.TrustedConnection));
            element.SetAttribute("Login", info.Login ?? string.Empty);
            // ForceStorePassword on the DiffDatabase stores the password even when the session's
            // own setting is off; with neither set, no password attribute is written.
            if (info.StoreEncryptedPassword || database.ForceStorePassword)
                element.SetAttribute("EncryptedPassword", PasswordProtection.Encrypt(info.Password));
            element.SetAttribute("Timeout", XmlConvert.ToString(info.Timeout));
            element.SetAttribute("ExecutionTimeout", XmlConvert.ToString(info.ExecutionTimeout));
            element.SetAttribute("Encrypt", XmlConvert.ToString(info.Encrypt));
            // Only the source-specific extras vary by type: a snapshot file name, backup file
            // elements, or script folder settings. Any other type, such as LiveDb, gets just the
            // connection attributes above.
            switch (info.DiffSourceType)
            {
                case DiffDataSourceType.Snapshot:
                    element.SetAttribute("Snapshot", info.SnapshotFilename ?? string.Empty);
                    break;
                case DiffDataSourceType.Backup:
                    foreach (string file in info.BackupFiles)
                        element.AppendChild(doc.CreateElement("BackupFile")).InnerText = file;
                    break;
                // ScriptFolder and SourceControl share this branch, so a source-control side also
                // records its local script path, collation and compatibility level, plus its
                // connection string.
                case DiffDataSourceType.ScriptFolder:
                case DiffDataSourceType.SourceControl:
                    element.SetAttribute("ScriptFolder", info.LocalScriptPath ?? string.Empty);
                    element.SetAttribute("Collation", info.DefaultCollation ?? string.Empty);
                    element.SetAttribute("CompatibilityLevel", info.CompatibilityLevel.ToString());
                    if (info.DiffSourceType == DiffDataSourceType.SourceControl)
                        element.SetAttribute("SourceControl", info.SourceControl.ConnectionString);
                    if (map != null)
                        foreach (KeyValuePair<SqlObjClass, string> pair in map)
                        {
                            XmlElement folder = (XmlElement)element.AppendChild(doc.CreateElement("Folder"));
                            // Each map entry becomes a Folder element, for example Type="Table"
                            // with the folder name from the map as Name.
                            folder.SetAttribute("Type", pair.Key.ToString());
                            folder.SetAttribute("Name", pair.Value);
                        }
                    break;
            }
            return element;
        }
    }
}
