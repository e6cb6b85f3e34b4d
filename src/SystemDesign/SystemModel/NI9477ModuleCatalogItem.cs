/*
 * Exports the NI 9477 C Series module form factor to the catalog, tagged with hardware identifier
 * metadata whose last part is ProductId. Build hands the work to the shared C Series module
 * builder using only the local name.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Core;
using NationalInstruments.DecisionTrees;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.Property;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Filters;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// SourceModel CatalogItem class of the NI 9477
    /// </summary>
    [ExportItemToCatalog(typeof(NI9477ModuleCatalogItem), AccessModifier = CatalogAccessModifier.ImplicitCatalog)]
    [WithHardwareIdentifierMetadata(7, 4243, ProductId)]
    public class NI9477ModuleCatalogItem : ICatalogItemExport<CSeriesModuleFormFactorKind>
    {
        /// <summary>
        /// Same text as the 9477 function item's local name; the function's XName adds a
        /// ".Function" suffix, while this one uses the bare name.
        /// </summary>
        private const string LocalName = "NI_9477";
        /// <summary>
        /// Used inside the hardware identifier attribute, so it must stay a compile-time constant.
        /// </summary>
        private const int ProductId = 29131;

        /// <summary>
        /// The catalog name of the NI 9477 module.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // Only the local name is passed; the model name goes to the function item's builder,
            // not this one.
            CSeriesModuleBuilder.BuildCSeriesModule(builder, LocalName);
        }
    }
}
