/*
 * Exports the root catalog item for the USB-LAN adapter, tagged with hardware identifier metadata
 * that uses ModelNumber and with a required feature toggle. Build creates a cRIO USB device item
 * with the localized product family and the local name, then marks its hardware alias read-only.
 * ModelNumber is public, so other code can refer to the same identifier value.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Core;
using NationalInstruments.DecisionTrees;
using NationalInstruments.Remote.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Filters;
using NationalInstruments.SystemModel.IO;
using NationalInstruments.SystemModel.Mapping;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Creates the root CatalogItem for the USB-LAN Adapter.
    /// </summary>
    [ExportItemToCatalog(typeof(UsbLanAdapterWholeDeviceCatalogItem))]
    [WithHardwareIdentifierMetadata(2, 14627, ModelNumber)]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.RemoteSystemDiscovery")]
    public class UsbLanAdapterWholeDeviceCatalogItem : ICatalogItemExport<CrioUsbDeviceKind>
    {
        /// <summary>
        /// Names the USB device item in the builder and also forms the catalog XName.
        /// </summary>
        private const string LocalName = "UsbLanAdapterWholeDevice";
        /// <summary>
        /// The model number of the USB-LAN adapter.
        /// </summary>
        public const int ModelNumber = 30477;

        /// <summary>
        /// The catalog name of the USB-LAN adapter.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <inheritdoc/>
        public void Build(ICatalogItemBuilder builder)
        {
            // The returned item is kept because the next step sets a symbol on it.
            var usbDevice = builder.BuildUsbDevice(CrioUsbDeviceKind.Name, LocalizedStrings.CrioUsbDeviceProductFamily, LocalName);
            // Setting this to true marks the device's hardware alias as read-only.
            builder.SetValue(usbDevice, DiscoverySymbols.IsHardwareAliasReadOnly, true);
        }
    }
}
