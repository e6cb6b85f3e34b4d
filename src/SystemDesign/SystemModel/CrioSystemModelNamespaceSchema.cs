using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Namespace schema for edited SystemDesigner feature.
    /// </summary>
    [ParsableNamespaceSchema(XmlNamespaceName, CurrentVersion)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class CrioSystemModelNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// CrioSystemModelNamespaceSchema XML namespace name.
        /// </summary>
        public const string XmlNamespaceName = @"http://www.ni.com/CompactRio/SystemModel";
        /// <summary>
        /// Both the schema version and the oldest compatible version are parsed from this single
        /// string.
        /// </summary>
        private const string CurrentVersion = @"8.1.0f1";

        /// <summary>
        /// Initializes a new instance of the <see cref="CrioSystemModelNamespaceSchema"/> class.
        /// </summary>
        public CrioSystemModelNamespaceSchema()
            : base(typeof(CrioSystemModelNamespaceSchema).Assembly)
        {
            Version = VersionExtensions.Parse(CurrentVersion);
            // Because the oldest compatible version always equals the current one, raising
            // CurrentVersion also raises the compatibility floor.
            OldestCompatibleVersion = VersionExtensions.Parse(CurrentVersion);
        }

        /// <summary>
        /// Gets the XML namespace for the system model schema.
        /// </summary>
        public static readonly XNamespace XmlNamespace = XNamespace.Get(XmlNamespaceName);

        /// <inheritdoc />
        public override string FeatureSetName => LocalizedStrings.cRIOFeatureSetName;

        /// <inheritdoc />
        public override string NamespaceName => XmlNamespaceName;
    }
}
