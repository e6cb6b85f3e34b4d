using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// SourceModel CatalogItem class of the NI 9477 function.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9477FunctionCatalogItem), AccessModifier = CatalogAccessModifier.ImplicitCatalog)]
    public class NI9477FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Shared with NI9477ModuleCatalogItem. The ".Function" suffix on Name, giving
        /// "NI_9477.Function", keeps the two catalog names distinct in one namespace.
        /// </summary>
        private const string LocalName = "NI_9477";
        /// <summary>
        /// Digits only, without the "NI_" prefix.
        /// </summary>
        private const string ModelName = "9477";

        /// <summary>
        /// The catalog name of the NI 9477 function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
}
