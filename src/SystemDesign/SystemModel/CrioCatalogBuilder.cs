using NationalInstruments.CompactRio.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{  
    internal static class CrioChassisBuilder
    {
        /// <summary>
        /// Convenience overload that turns a model number and raw capability values into a
        /// CrioChassisInfo and a HardwareIdentifier, then builds through the main overload.
        /// </summary>
        public static void BuildCrioChassis(
                                        string modelNumber,
                                        int productId,
                                        ICatalogBuilderHelper catalogHelper,
                                        int slotCount,
                                        int networkPortCount = 2,
                                        bool visibleInPalette = true,
                                        bool hasUsbPort = true,
                                        bool hasSerialPort = false,
                                        int busType = 0)
        {
            // create a CrioChassisInfo from the basic data
            CrioChassisInfo info = new CrioChassisInfo(modelNumber, productId, productId, visibleInPalette, hasUsbPort, hasSerialPort, networkPortCount, slotCount);
            // The identifier is built from busType, the fixed 4243 and productId. The product id
            // must match the one in the catalog item's WithHardwareIdentifierMetadata attribute.
            HardwareIdentifier identifier = new HardwareIdentifier(busType, 4243, productId);
            BuildCrioChassis(info, catalogHelper, identifier);
        }

        /// <summary>
        /// Builds the catalog tree for one chassis. The root chassis holds the slots, and a hidden
        /// system controller child holds the network, USB and serial ports and the embedded FPGA.
        /// </summary>
        public static void BuildCrioChassis(
                                        CrioChassisInfo info, 
                                        ICatalogBuilderHelper catalogHelper, 
                                        HardwareIdentifier identifier)
        {
            // Slot creation and the root node both go through this chassis-specific helper. Other
            // nodes use the generic catalogHelper.
            IChassisHighLevelHelper highLevelHelper = catalogHelper.GetHighLevelHelper<IChassisHighLevelHelper>();
                
            /* Create the root */
            IProcess chassis = highLevelHelper.CreateRoot(
                                                CrioChassisKind.Name, 
                                                LocalizedStrings.CrioChassisAliasName, 
                                                info.CatalogName, 
                                                identifier);
            /* The cRIO chassis looks like target below and with a system controller as a child of the chassis. 
             *  Root
             *      - Chassis
             *          - System Controller
             */

            // Add the system controller child node to the chassis node
            IProcess sysController = catalogHelper.CreateSubprocess<CrioSystemControllerKind>(chassis, "CrioSystemController");
            // The controller reuses the chassis alias and is hidden, so the user sees a single
            // chassis node. IsSystemController is what FindSystemControllerProcess searches for
            // later.
            catalogHelper.SetValue(sysController, Symbols.AliasName, chassis.AliasName);
            catalogHelper.SetValue(sysController, Symbols.Hidden, true);
            catalogHelper.SetValue(sysController, DiscoverySymbols.IsSystemController, true);

            catalogHelper.SetValue(chassis, DiscoverySymbols.SystemUserComment, String.Empty);  
            catalogHelper.SetValue(chassis, DiscoverySymbols.SupportedResetModes, 1);
            catalogHelper.SetValue(chassis, DiscoverySymbols.SupportedSelfTestModes, 1);

            // The help key is "cRIO-" plus the model number. For "9040" that is "cRIO-9040", the
            // same text as the catalog item's LocalName.
            catalogHelper.SetValue(chassis, Symbols.ContextHelpInfo, new ContextHelpProperty("cRIO-" + info.ModelNumber, "Model", null, null));

            // Update model name to include cRIO-
            catalogHelper.SetValue(
                chassis,
                Symbols.ModelName,
                LocalizedStrings.DisplayModelNamePrefix + LocalizedStrings.CrioModelNamePrefix + info.ModelNumber);

            /* Add slots to the chassis according to the slot count.*/
            AddChassisSlots(info, catalogHelper, highLevelHelper, chassis);
                        
            /* Add ports to the chassis */
            AddChassisPorts(info, catalogHelper, sysController);
            
            // Added last, under the system controller rather than the chassis, after the slots and
            // ports exist.
            AddFpga(info, catalogHelper, sysController);
        }

        private static void AddFpga(CrioChassisInfo info, ICatalogBuilderHelper catalogHelper, IProcess systemController)
        {
            string alias = LocalizedStrings.CrioFpgaTargetAliasName;
            var fpga = catalogHelper.CreateSubprocess( 
                systemController,
                "EmbeddedFPGA", 
                CrioFpgaKind.Name);
            // The same localized alias is used for both AliasName and DefaultAliasName.
            catalogHelper.SetValue(fpga, 
                    Symbols.AliasName, 
                    alias);
            catalogHelper.SetValue(
                    fpga, 
                    Symbols.ModelName, 
                    LocalizedStrings.CrioFpgaModelName);

            catalogHelper.SetValue(
                    fpga, 
                    Symbols.DefaultAliasName, 
                    alias);
            
        }

        /// <summary>
        /// All ports hang off the system controller, not the chassis node.
        /// </summary>
        private static void AddChassisPorts(CrioChassisInfo info, ICatalogBuilderHelper helper, IProcess systemController)
        {
            // One interface per counted port. A count of zero or less adds no network interface.
            for(int i = 0; i < info.NetworkPortCount; i++)
            {
                IProcess network = 
                    helper.GetHighLevelHelper<INetworkInterfaceHighLevelHelper>().AddNetworkInterface(
                        systemController, 
                        null, 
                        ConnectorDirection.Both);
                // Every network interface created here is marked as configurable.
                helper.SetValue(network, NetworkConfigurationSymbols.SupportsConfiguration, true);
            }

            // The USB connector is host-direction only. The network and serial connectors are
            // created as Both.
            if (info.HasUsbPort)
            {            
                helper.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(
                    systemController, 
                    UsbConnectorCatalogItem.Name, 
                    UsbConnectorCatalogItem.DisplayName, 
                    ConnectorDirection.Host);
            }

            // The 9053 and 9054 items pass false here, so they get no serial connector.
            if (info.HasSerialPort)
            {
                helper.GetHighLevelHelper<ISerialInterfaceHighLevelHelper>().CreateSerialConnectorIfNeeded(
                    systemController, 
                    null, 
                    ConnectorDirection.Both);
            }

        }

        private static void AddChassisSlots(CrioChassisInfo info, ICatalogBuilderHelper catalogHelper, IChassisHighLevelHelper chassisHelper, IProcess chassis)
        {
            // Holds one entry per slot in slot order, so entry i belongs to slot number i + 1. A
            // 4-slot chassis gets four RealTimeCpu entries.
            List<SlotProgramModes> supportedModuleProgramModeForSlot = new List<SlotProgramModes>();

            int slotNumber;
            for (int index = 0; index < info.SlotCount; index++)
            {
                // Slots are 1-based. Index 0 gives slot number 1, named "Slot 1", with connector
                // "Slot 1 Connector".
                slotNumber = index + 1;
                // C-Series chassis resources are 1-based rather than 0-based as we return them to the SSM
                string slotName = "Slot " + slotNumber;
                string slotConnector = "Slot " + slotNumber + " Connector";
                List<SlotConnectorInfo> slotConnectorInfo = new List<SlotConnectorInfo>();
                // Each slot gets exactly one connector, and every slot gets the same definition
                // name.
                slotConnectorInfo.Add(new SlotConnectorInfo(slotConnector, "{http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel}CompactDAQDefinition"));
                // The slot number passed here is the 1-based value, matching the slot name.
                chassisHelper.AddSlot(chassis, slotName, slotNumber, slotConnectorInfo);

                // Each slot runs in the real-time CPU mode
                supportedModuleProgramModeForSlot.Add(SlotProgramModes.RealTimeCpu);
            }

            // Add context help to each slot of the chassis
            foreach (IProcess slot in chassis.Subprocesses.OfKind<ChassisSlotKind>())
            {
                // Uses the same help key as the chassis itself, e.g. "cRIO-9040" for model "9040".
                catalogHelper.SetValue(slot, Symbols.ContextHelpInfo, new ContextHelpProperty("cRIO-" + info.ModelNumber, "Model", null, null));
            }
            
            // Stored only after the loop, so the list length always equals SlotCount. A SlotCount
            // of 0 stores an empty list.
            catalogHelper.SetValue(chassis, CrioSymbols.SlotProgramModes, supportedModuleProgramModeForSlot);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9040 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9040CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9040CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        /// <summary>
        /// The XML name is LocalName in the cRIO system model namespace. The const LocalName can be
        /// used here even though it is declared below.
        /// </summary>
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        /// <summary>
        /// Unlike the other catalog items, this product id is internal, so other types in the
        /// assembly can read it.
        /// </summary>
        internal const int ProductId = 30947;
        private const String ModelNumber = "9040";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9040";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // Positional arguments are slotCount 4, networkPortCount 2, visibleInPalette,
            // hasUsbPort and hasSerialPort all true. busType is left at its default of 0.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9041 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9041CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9041CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 31184;
        private const String ModelNumber = "9041";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9041";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9042 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9042CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9042CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30952;
        private const String ModelNumber = "9042";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9042";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9043 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9043CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9043CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30949;
        private const String ModelNumber = "9043";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9043";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9045 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9045CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9045CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30948;
        private const String ModelNumber = "9045";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9045";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // The 9045 and later items differ from 9040 through 9043 only in having 8 slots.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9046 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9046CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9046CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 31182;
        private const String ModelNumber = "9046";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9046";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9047 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9047CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9047CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30953;
        private const String ModelNumber = "9047";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9047";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9048 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9048CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9048CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30903;
        private const String ModelNumber = "9048";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9048";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9049 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9049CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9049CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 30954;
        private const String ModelNumber = "9049";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9049";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 8, 2, true, true, true);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9053 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9053CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9053CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 31197;
        private const String ModelNumber = "9053";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9053";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // 4 slots, a single network port, USB but no serial port.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 1, true, true, false);
        }
    }

    /// <summary>
    /// Describes a simple cRIO-9054 chassis with basic capabilities.
    /// </summary>
    [ExportItemToCatalog(typeof(CrioChassis9054CatalogItem))]
    [WithHardwareIdentifierMetadata(0, 0, ProductId)]
    [WithHardwareDetectionMetadata(HardwareDetection.DetectableBlocking)]
    [WithPlatformSupportMetadata(PlatformSupportType.WindowsCrioPharlap)]
    public class CrioChassis9054CatalogItem : ICatalogItemExport<CrioChassisKind>
    {
        public static readonly XName Name = XName.Get(LocalName, CrioSystemModelNamespaceSchema.XmlNamespaceName);
        private const int ProductId = 31198;
        private const String ModelNumber = "9054";
        private const int BusType = 0;
     
        private const String LocalName = "cRIO-9054";

        /// <summary>
        /// This method is called by the ICatalogItemExport implementation to dynamically build the chassis and
        /// any subprocesses.
        /// </summary>
        /// <param name="builder">The ICatalogItemBuilder interface off of which to base our chassis</param>
        public void Build(ICatalogItemBuilder builder)
        {
            // 4 slots, 2 network ports, USB but no serial port.
            CrioChassisBuilder.BuildCrioChassis(ModelNumber, ProductId, builder, 4, 2, true, true, false);
        }
    }

    /// <summary>
    /// Helpers for finding the system controller and checking slot program modes on built chassis
    /// content.
    /// </summary>
    internal static class CompactRioUtilities
    {
        #region Process Methods
        /// <summary>
        /// Locates the system controller if it is present in the chassisProcess.
        /// </summary>
        /// <param name="chassisProcess">The process to be searched.</param>
        /// <returns>The system controller if found, null if not found.</returns>
        public static IProcess FindSystemControllerProcess(IProcess chassisProcess)
        {
            // The search includes chassisProcess itself and returns the first process flagged as a
            // system controller. It returns null when none is found.
            return chassisProcess.SelfAndDescendantProcesses.FirstOrDefault(DiscoveryUtilities.IsSystemController);
        }
        #endregion

        #region Mode support methods
        /// <summary>
        /// Whether or not the specified program model is valid for the content in the slot given its kind.
        /// </summary>
        /// <param name="mode">The mode to check.</param>
        /// <returns>True if the mode is valid for this content; false otherwise.</returns>
        public static bool IsValidProgramMode(ISystemModelContent slotContent, SlotProgramModes mode)
        {
            // Find the module in this slot
            var module = slotContent.SelfAndDescendantContent.OfKind<ModuleKind>().FirstOrDefault();
            // Content with no module places no limit on modes, so every mode counts as valid.
            if (module == null)
            {
                // No module?
                return true;
            }
            SlotProgramModes supportedModes;
            if(!module.TryGetValue(CrioSymbols.SupportedModuleProgramModes, out supportedModes))
            {
                // A module that declares no supported modes is treated the same as no module:
                // every mode is accepted.
                return true;
            }
            // Modes are compared as flags. A requested mode is valid if it shares at least one
            // flag with the module's supported set.
            return (mode & supportedModes) != SlotProgramModes.None;
        }
        #endregion
        
    }
}
