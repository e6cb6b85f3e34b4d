using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>Stores information about a specific Crio Chassis, such as model number, product ID, etc.</summary>
    public class CrioChassisInfo
    {
        /// <summary>
        /// Gets or sets the catalog name of the chassis.
        /// </summary>
        /// <value>The name of the specific Crio chassis type catalog.</value>
        public string CatalogName { get; set; }

        /// <summary>
        /// Gets or sets the display name of the chassis.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets or sets the short name of the chassis.
        /// </summary>
        public string ShortName { get; set; }

        /// <summary>
        /// Gets or sets the model number of the Crio chassis.
        /// </summary>
        public string ModelNumber { get; set; }

        /// <summary>Gets or sets the product ID of the specific Crio chassis associated with this object.</summary>
        public int ProductId { get; set; }

        /// <summary>Gets or sets the controller ID for this chassis.</summary>
        public int ControllerId { get; set; }

        /// <summary>Gets whether the model is visible in the palette.</summary>
        public bool VisibleInPalette { get; }

        /// <summary>Gets whether the model has a usb port.</summary>
        public bool HasUsbPort { get; }

        /// <summary>Gets whether the model has a serial port.</summary>
        public bool HasSerialPort { get; }

        /// <summary>Gets the number of network ports in the chassis model.</summary>
        public int NetworkPortCount { get; }

        /// <summary>Gets the number of slots in the chassis model.</summary>
        public int SlotCount { get; }

        /// <summary>
        /// Internal, so only this assembly creates instances. The getter-only flags and counts are
        /// fixed here, while names and IDs keep public setters and may change later.
        /// </summary>
        internal CrioChassisInfo(string modelNumber, int productId, int controllerId, bool visibleInPalette, bool hasUsbPort, bool hasSerialPort, int networkPortCount, int slotCount)
        {
            // For example, modelNumber "9057" gives "cRIO-9057", the same form as the catalog
            // items' LocalName.
            this.CatalogName = "cRIO-" + modelNumber;
            // The prefix comes from localized resources, so DisplayName varies with UI culture
            // while CatalogName does not.
            this.DisplayName = LocalizedStrings.CrioModelNameLongPrefix + modelNumber;
            // Starts equal to CatalogName, but being settable it can diverge afterwards.
            this.ShortName = CatalogName;
            this.ModelNumber = modelNumber;
            this.ProductId = productId;
            this.ControllerId = controllerId;
            this.VisibleInPalette = visibleInPalette;
            this.HasUsbPort = hasUsbPort;
            this.HasSerialPort = hasSerialPort;
            this.NetworkPortCount = networkPortCount;
            this.SlotCount = slotCount;
        }

        /// <summary>Gets a string representation of this object.</summary>
        public override string ToString()
        {
            // GetType reports the runtime type, so a subclass prints its own name; this class
            // gives "CrioChassisInfo: DisplayName=...".
            return this.GetType().Name + ": DisplayName=" + this.DisplayName;
        }
    }
}
