using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// System Model Document Symbols for cRIO
    /// </summary>
    [ExportSymbols(CrioSystemModelNamespaceSchema.XmlNamespaceName)]
    public sealed class CrioSymbols : SymbolsExport
    {
        /// <summary>
        /// This field must stay above the symbol fields below, because they read it while being
        /// built. Static initializers run in textual order, so moving it lower would hand them a
        /// null namespace. All three symbols are registered under the cRIO schema namespace. The
        /// program-mode list compares element by element through ListEqualityComparer. ResourceName
        /// and SupportedModuleProgramModes are built as non-persistent symbols.
        /// </summary>
        private static readonly XNamespace _xmlNamespace = CrioSystemModelNamespaceSchema.XmlNamespace;

        /// <summary>
        /// The namespace of the cRIO kinds and catalog items.
        /// </summary>
        public const string CrioModelPersistenceNamespace = CrioSystemModelNamespaceSchema.XmlNamespaceName;

        /// <summary>
        /// Mode modules should operate within elements of the slot in which a module resides.
        /// Modules that need to operate in more than one mode would contain
        /// multiple elements of the slotProgrammingModes element.
        /// </summary>
        public static readonly DynamicPropertySymbol<IReadOnlyList<SlotProgramModes>> SlotProgramModes =
            DynamicPropertySymbol.CreateBuilder<IReadOnlyList<SlotProgramModes>>(@"Process.SlotProgramModes", _xmlNamespace)
                    .WithSerializer(SystemDiagramPropertySerializers.CreateEnumReadOnlyListSerializer<SlotProgramModes>())
                    .WithEqualityComparer(ListEqualityComparer<SlotProgramModes>.Default)
                    .ToSymbol();

        /// <summary>
        /// The resource name constructed so that the cRIO Library property node can locate the correct module.
        /// </summary>
        public static readonly DynamicPropertySymbol<string> ResourceName =
            DynamicPropertySymbol.CreateBuilder<string>(@"Process.ResourceName", _xmlNamespace)
                    .AsNonPersistent().ToSymbol();

        /// <summary>
        /// The current programming mode operation set for the module during system discovery.
        /// This symbol is a temporary symbol used to pass the correct programming mode information
        /// to the refactoring service. It is not saved nor loaded anywhere.
        /// </summary>
        public static readonly DynamicPropertySymbol<SlotProgramModes> SupportedModuleProgramModes =
            DynamicPropertySymbol.CreateBuilder<SlotProgramModes>(@"Process.SupportedModuleProgramModes", _xmlNamespace)
                    .AsNonPersistent().ToSymbol();
    }
}
