using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace SelsaRen.Diff.Engine.Options
{
    /// <summary>The options of a schema comparison, in the sections that the Options tab binds.</summary>
    public class Options
    {
        /// <summary>The options a new project starts from (the user's defaults once loaded).</summary>
        public static readonly Options DefaultOptions = new Options();

        /// <summary>The folder of a script folder that holds each kind of object: the kind's name in plural.</summary>
        public static readonly DbTypeToFileNameMap MapDbTypeToFileName = new DbTypeToFileNameMap();

        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(Options));

        static Options()
        {
            foreach (SqlObjClass type in Enum.GetValues(typeof(SqlObjClass)))
                MapDbTypeToFileName[type] = type + "s";
        }

        public GeneralOptions CommonGeneral { get; set; } = new GeneralOptions();
        public ComparisonOptions Comparison { get; set; } = new ComparisonOptions();
        public SynchronizationOptions Synchronization { get; set; } = new SynchronizationOptions();

        public static string GetDefaultWorkingDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        /// <summary>The options as an &lt;Options&gt; element.</summary>
        public string OptionsToXml()
        {
            using (StringWriter writer = new StringWriter())
            {
                using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                    s_serializer.Serialize(xml, this, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                return writer.ToString();
            }
        }

        /// <summary>
        /// Copies the values of an &lt;Options&gt; element into this object's sections, so that
        /// controls bound to the sections see them.
        /// </summary>
        public void OptionsFromXml(string xml)
        {
            Options read;
            using (StringReader reader = new StringReader(xml))
                read = (Options)s_serializer.Deserialize(reader);
            foreach (PropertyInfo section in typeof(Options).GetProperties())
            {
                object target = section.GetValue(this, null);
                object source = section.GetValue(read, null);
                foreach (PropertyInfo option in section.PropertyType.GetProperties())
                    option.SetValue(target, option.GetValue(source, null), null);
            }
        }
    }

    public class GeneralOptions
    {
        public bool ShowSystemDatabase { get; set; } = true;
    }

    public class ComparisonOptions
    {
        public bool IgnoreWhiteSpace { get; set; } = true;
        public bool IgnoreComments { get; set; }
        public bool IgnoreCollations { get; set; }
        public bool IgnorePermissions { get; set; }
        public bool IgnoreExtendedProperties { get; set; }
    }

    public class SynchronizationOptions
    {
        public bool UseTransactions { get; set; } = true;
        public bool IncludeComments { get; set; } = true;
    }
}
