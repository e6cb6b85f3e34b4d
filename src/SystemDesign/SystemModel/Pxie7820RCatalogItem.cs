using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DecisionTrees;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemManagement.Property;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// SourceModel CatalogItem class of the PXIe-7820R.
    /// </summary>
    /// <remarks>
    /// Export information must be in the catalog item itself or the inheriting object
    /// or it will be filtered out when dynamic modules are loaded.
    /// </remarks>
    [ExportItemToCatalog(typeof(Pxie7820RCatalogItem))]
    [PartMetadata("RequiredFeatureToggle", CompactRioFeatureToggles.SystemDesignerRSeriesSupport)]
    [WithHardwareIdentifierMetadata(7, 4243, 30644)]
    [WithModuleMetadata(typeof(PxiePeripheralConnectorCatalogItem))]
    public class Pxie7820RCatalogItem : ICatalogItemExport<RSeriesBoardFormFactorKind>
    {
        /// <summary>
        /// Passed to BuildRSeries twice and also forms Name, so renaming it changes both builder
        /// arguments and the catalog name.
        /// </summary>
        private const string LocalName = "PXIe-7820R";
        /// <summary>
        /// LocalName without "PXIe-" and the trailing "R": "PXIe-7820R" gives "7820".
        /// </summary>
        private const string ModelNumber = "7820";

        /// <summary>
        /// The catalog name of the PXIe-7820R.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The product ID sits as a literal in the hardware identifier attribute and is not
            // passed to the builder.
            RSeriesBuilder.BuildRSeries(builder, LocalName, LocalName, ModelNumber);
        }
    }
}
