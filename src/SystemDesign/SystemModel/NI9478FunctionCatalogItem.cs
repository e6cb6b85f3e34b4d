using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// SourceModel CatalogItem class of the NI 9478 function.
    /// </summary>
    [ExportItemToCatalog(typeof(NI9478FunctionCatalogItem), AccessModifier = CatalogAccessModifier.ImplicitCatalog)]
    public class NI9478FunctionCatalogItem : ICatalogItemExport<CSeriesModuleFunctionKind>
    {
        /// <summary>
        /// Shared with NI9478ModuleCatalogItem. The ".Function" suffix on Name, giving
        /// "NI_9478.Function", keeps the two catalog names distinct in one namespace.
        /// </summary>
        private const string LocalName = "NI_9478";
        /// <summary>
        /// Digits only, without the "NI_" prefix.
        /// </summary>
        private const string ModelName = "9478";

        /// <summary>
        /// The catalog name of the NI 9478 function.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName + ".Function", CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            CSeriesModuleBuilder.BuildCSeriesModuleFunction(builder, LocalName, ModelName);
        }
    }
}
