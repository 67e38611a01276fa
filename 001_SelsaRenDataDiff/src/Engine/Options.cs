/*
 * Groups the comparison options into five sections and moves them to and from XML with one shared
 * XmlSerializer. The AsXmlString getter serializes the whole object as a bare Options element. Its
 * setter deserializes into a new instance and copies each section's property values across by
 * reflection, so the section objects that option controls hold keep their identity.
 * DataDiffProject.Save places the getter's text inside its ProjectOptions element.
 */
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;
using SelsaRen.DataDiff.Engine.Metadata;

namespace SelsaRen.DataDiff.Engine
{
    /// <summary>The options of a data comparison, in the sections that the Options tab binds.</summary>
    public class Options
    {
        public OutputScriptOptions CommonOutputScript { get; set; } = new OutputScriptOptions();
        public DataSynchronizationOptions DataSynchronization { get; set; } = new DataSynchronizationOptions();
        public GeneralOptions CommonGeneral { get; set; } = new GeneralOptions();
        public DataComparisonOptions DataComparison { get; set; } = new DataComparisonOptions();
        public DataLoadingObjectsOptions DataLoadingObjects { get; set; } = new DataLoadingObjectsOptions();

        private static readonly XmlSerializer s_serializer = new XmlSerializer(typeof(Options));

        /// <summary>
        /// The options as an &lt;Options&gt; element. Setting it copies the values into this
        /// object's sections, so that controls bound to the sections see them.
        /// </summary>
        [XmlIgnore]
        public string AsXmlString
        {
            get
            {
                using (StringWriter writer = new StringWriter())
                {
                    // The declaration is omitted so the text can become the InnerXml of another
                    // element, and the empty namespace pair drops the xmlns:xsi and xmlns:xsd
                    // attributes from the root. The XmlWriter is disposed before writer.ToString
                    // runs, which flushes its buffered output into the StringWriter.
                    using (XmlWriter xml = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
                        s_serializer.Serialize(xml, this, new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty }));
                    return writer.ToString();
                }
            }
            set
            {
                Options read;
                using (StringReader reader = new StringReader(value))
                    read = (Options)s_serializer.Deserialize(reader);
                foreach (PropertyInfo section in typeof(Options).GetProperties())
                {
                    // Skips AsXmlString itself, the only XmlIgnore property here, so only the five
                    // sections are copied.
                    if (section.IsDefined(typeof(XmlIgnoreAttribute), false))
                        continue;
                    object target = section.GetValue(this, null);
                    object source = section.GetValue(read, null);
                    // Values are copied into the existing section object instead of swapping the
                    // object, so references held elsewhere see the loaded values.
                    foreach (PropertyInfo option in section.PropertyType.GetProperties())
                        option.SetValue(target, option.GetValue(source, null), null);
                }
            }
        }
    }

    public class OutputScriptOptions
    {
        public bool SuppressScriptHeader { get; set; }
        public bool SuppressComments { get; set; }
        public bool SuppressPrintStatements { get; set; }
    }

    public class DataSynchronizationOptions
    {
        public bool DisableFKsAndTriggers { get; set; } = true;
        public bool DropPKsIndexesAndUniques { get; set; }
        public bool DisableChecks { get; set; } = true;
        public string DateFormat { get; set; } = "yyyy-MM-dd HH:mm:ss.fff";
        public bool UseBatching { get; set; }
        public int BatchSize { get; set; } = 1000;
    }

    public class GeneralOptions
    {
        public bool IncludeError { get; set; } = true;
    }

    public class DataComparisonOptions
    {
        public bool IgnoreGuid { get; set; } = true;
        public bool IgnoreBlob { get; set; } = true;
        public bool IgnoreTimestamp { get; set; } = true;
        public bool IgnoreCaseInDataNames { get; set; }
        public bool IgnoreCaseInText { get; set; }
        public bool IgnoreTrailingSpaces { get; set; }
        public bool CompareEqualRecords { get; set; }
        public bool UseChecksum { get; set; }
    }
}

namespace SelsaRen.DataDiff.Engine.Metadata
{
    /// <summary>Which kinds of object the comparison loads.</summary>
    public class DataLoadingObjectsOptions
    {
        public bool Tables { get; set; } = true;
        public bool Views { get; set; }
    }
}
