/*
 * Supplies the definition element for a cRIO chassis, built only by the Create factory that both
 * the definition-factory and XML-parser registrations point at, under one element name in the cRIO
 * namespace. XmlElementName and ModelDefinitionType derive from that same name and namespace.
 * FindContent searches the reference definition of the project's system diagram envoy instead of
 * this one.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel.Envoys;
using System.Xml.Linq;
using NationalInstruments.SystemDesigner.SystemDiagram;


namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    internal sealed class CrioChassisDefinition : Definition
    {
        private const string ElementName = "CrioChassisDefinition";
        public const string ModelDefinitionTypeLocalName = ElementName;
        /// <summary>
        /// Also used by the chassis envoy service when adding a scope, tying those envoys to this
        /// definition type.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, CrioSymbols.CrioModelPersistenceNamespace);

        /// <summary>
        /// Private so that instances come only from Create, which runs Initialize before handing
        /// the element out.
        /// </summary>
        private CrioChassisDefinition()
        {
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, CrioSymbols.CrioModelPersistenceNamespace); }
        }

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType
        {
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Factory method to create a CrioChassisDefinition.
        /// </summary>
        /// <param name="elementCreateInfo">The ElementCreateInfo containing information about the creation of this element.</param>
        /// <returns>The new CrioChassisDefinition.</returns>
        [ExportDefinitionFactory(ElementName, CrioSymbols.CrioModelPersistenceNamespace)]
        [XmlParserFactoryMethod(ElementName, CrioSymbols.CrioModelPersistenceNamespace)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var info = new CrioChassisDefinition();
            info.Initialize(elementCreateInfo);
            return info;
        }

        /// <inheritdoc/>
        public override Content FindContent(string contentName)
        {
            // The referencing envoy's project is used only when that envoy exists and this element
            // is rooted; otherwise the next line looks the project up from the element.
            var project = (this.ReferencingEnvoy != null && this.Rooted) ? ReferencingEnvoy.Project : null;
            project = project ?? global::NationalInstruments.SourceModel.Envoys.Project.GetProject(this);
            var envoy = project != null ? EnvoyManagementUtilities.FindSystemDiagramEnvoy(project) : null;
            // Yields null when no project, envoy or reference definition is found.
            return envoy?.ReferenceDefinition?.FindContent(contentName);
        }
    }
}
