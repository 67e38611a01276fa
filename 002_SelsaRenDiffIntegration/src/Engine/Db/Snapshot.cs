using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace SelsaRen.Diff.Engine.Db
{
    /// <summary>
    /// A snapshot file of a database's schema. Its root element says where it was taken:
    /// &lt;Snapshot Server=".." Database=".." MajorVersion=".." MinorVersion=".." Created=".."&gt;.
    /// </summary>
    public class Snapshot : IDisposable
    {
        private readonly string m_fileName;
        private Stream m_stream;

        public Snapshot(string fileName)
        {
            m_fileName = fileName;
        }

        /// <summary>Opens the file for reading; throws when it cannot be opened.</summary>
        public Stream GetStream()
        {
            if (m_stream == null)
                m_stream = File.OpenRead(m_fileName);
            m_stream.Position = 0;
            return m_stream;
        }

        /// <summary>Reads where the snapshot was taken; false when the file is not a snapshot.</summary>
        public bool GetSnapshotInfo(out string serverName, out int majorVersion, out string databaseName, out int minorVersion, out DateTime created)
        {
            serverName = databaseName = null;
            majorVersion = minorVersion = 0;
            created = DateTime.MinValue;
            try
            {
                using (XmlReader reader = XmlReader.Create(GetStream(), new XmlReaderSettings { CloseInput = false, DtdProcessing = DtdProcessing.Prohibit }))
                {
                    reader.MoveToContent();
                    if (reader.Name != "Snapshot")
                        return false;
                    serverName = reader.GetAttribute("Server");
                    databaseName = reader.GetAttribute("Database");
                    majorVersion = int.Parse(reader.GetAttribute("MajorVersion"), CultureInfo.InvariantCulture);
                    minorVersion = int.Parse(reader.GetAttribute("MinorVersion"), CultureInfo.InvariantCulture);
                    created = XmlConvert.ToDateTime(reader.GetAttribute("Created"), XmlDateTimeSerializationMode.Local);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (m_stream != null)
            {
                m_stream.Dispose();
                m_stream = null;
            }
        }
    }
}
