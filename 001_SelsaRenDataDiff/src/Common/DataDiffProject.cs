/*
 * Holds the two data-source sessions and the options of a data comparison, and writes them as one
 * XML document to FileName. Save builds a DataDiffProject root with a Database1 and a Database2
 * element, each made by SaveDatabase. It then adds a ProjectOptions element holding the options'
 * own XML. Only after the document is written does it update the IsDirty, IsNew and IsExists
 * flags.
 */
using System.Xml;
using SelsaRen.Common.Cryptography;
using SelsaRen.Common.Db;
using SelsaRen.DataDiff.Engine;

namespace SelsaRen.DataDiff.Common
{
    /// <summary>A data comparison project: the two data sources and the options, saved as an XML file.</summary>
    public class DataDiffProject : ICoreProject
    {
        public DataDiffProject()
        {
            // Both sides get a DataDiffSession, which implements IBackupDatasource, so the backup
            // cast in SaveDatabase can succeed for either side.
            Database1 = new Database { DatabaseInfo = new DataDiffSession() };
            Database2 = new Database { DatabaseInfo = new DataDiffSession() };
            Options = new Options();
            IsNew = true;
        }

        public string FileName { get; set; }
        public bool IsDirty { get; set; }
        public bool IsExists { get; set; }
        public bool IsNew { get; set; }
        public Database Database1 { get; private set; }
        public Database Database2 { get; private set; }
        public Options Options { get; private set; }

        /// <summary>Writes the project to FileName; a password is kept only, encrypted, when StoreEncryptedPassword is set.</summary>
        public void Save()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("DataDiffProject");
            doc.AppendChild(root);
            root.AppendChild(SaveDatabase(doc, "Database1", Database1.DatabaseInfo));
            root.AppendChild(SaveDatabase(doc, "Database2", Database2.DatabaseInfo));
            XmlElement options = doc.CreateElement("ProjectOptions");
            options.InnerXml = Options.AsXmlString;
            root.AppendChild(options);
            // If writing throws, the flags below keep their earlier values, so a failed save still
            // reads as unsaved.
            doc.Save(FileName);
            IsDirty = false;
            IsNew = false;
            IsExists = true;
        }

        private static XmlElement SaveDatabase(XmlDocument doc, string name, CurrentSession info)
        {
            XmlElement element = doc.CreateElement(name);
            element.SetAttribute("SourceType", info.SourceType.ToString());
            element.SetAttribute("Server", info.ServerName ?? string.Empty);
            element.SetAttribute("Database", info.DatabaseName ?? string.Empty);
            element.SetAttribute("TrustedConnection", XmlConvert.ToString(info.TrustedConnection));
            element.SetAttribute("Login", info.Login ?? string.Empty);
            // Without StoreEncryptedPassword no password attribute is written at all, so a
            // reloaded project has no password for this side.
            if (info.StoreEncryptedPassword)
                element.SetAttribute("EncryptedPassword", PasswordProtection.Encrypt(info.Password));
            element.SetAttribute("Timeout", XmlConvert.ToString(info.Timeout));
            element.SetAttribute("ExecutionTimeout", XmlConvert.ToString(info.ExecutionTimeout));
            element.SetAttribute("Encrypt", XmlConvert.ToString(info.Encrypt));
            // Backup file names are written only when the session implements IBackupDatasource and
            // also reports SourceType Backup; each file becomes its own BackupFile child element.
            IBackupDatasource backup = info as IBackupDatasource;
            if (backup != null && info.SourceType == DataSourceType.Backup)
            {
                foreach (string file in backup.BackupFiles)
                    element.AppendChild(doc.CreateElement("BackupFile")).InnerText = file;
            }
            return element;
        }
    }
}
