/*
 * Registers CompactRIO-specific system diagram services against model kinds when the process
 * service builder runs for the CompactRIO, system designer or DAQmx model namespaces. The part is
 * shared, and Build only registers instances, creating a single hardware group and a single
 * firmware support service along the way.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemManagement;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.ConfigurationInfrastructure;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.ModelEntityDesign;
using NationalInstruments.PropertyManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.VI.SystemModel;
using System.ComponentModel.Composition;
using NationalInstruments.CompactRio.SystemDesign.SystemDiagram;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Implements <see cref="IProcessServiceBuilder"/> for Real-time system diagram editing.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(CrioSystemModelNamespaceSchema.XmlNamespaceName, SystemDesignerSystemModel.SystemModelNamespace, DAQmxSystemModel.SystemModelNamespace)]
    public class CrioSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemDocumentSctContentService, CrioFpgaKind>(HardwareSctContentService.Create(helper.GetKind<CrioFpgaKind>()));
            // Adds a controller parent hardware group used for FPGA content.
            CreateCustomHardwareGroups(helper);
            helper.RegisterService<IEnvoyManagementService, CrioIOModuleFunctionKind>(new CrioModuleEnvoyManagementService());
            helper.RegisterService<IConnectivityService, CrioIOModuleFunctionKind>(new CrioIoModuleConnectivityService());
            helper.RegisterService<IConnectivityService, RSeriesIOContainerKind>(new CrioIoContainerConnectivityService());
            // Connectivity is registered per kind, covering I/O module functions, R Series I/O
            // containers and the chassis.
            helper.RegisterService<IConnectivityService, CrioChassisKind>(new ChassisConnectivityService());
            helper.RegisterService<ModelSwapCustomizationService, CrioChassisKind>(new CrioChassisModelSwapCustomizationService());
            helper.RegisterService<ErrorDetector, CrioChassisKind>(new CrioChassisSemanticAnalyzer());
            helper.RegisterService<HardwareAliasService, CrioChassisKind>(new CrioChassisHardwareAliasService());
            helper.RegisterService<IHardwareMatchComparer, CrioFpgaKind>(new HardwareMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, CrioSystemControllerKind>(new CrioControllerHardwareMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, CrioChassisKind>(new CrioChassisAndControllerHardwareMatchComparer());
            helper.RegisterService<IModuleUpdateCustomizationService, CrioChassisKind>(new CrioModuleUpdateSymbolCopierService());
            // Resource change services for the chassis, FPGA and C Series modules are registered
            // through the System API helper rather than RegisterService.
            helper.RegisterSystemApiResourceChangeService<CrioChassisKind>(new CrioComboChassisSystemApiResourceChangeService());
            helper.RegisterSystemApiResourceChangeService<CrioFpgaKind>(new CrioFpgaResourceChangeService());
            helper.RegisterSystemApiResourceChangeService<CompactDAQModuleKind>(new NationalInstruments.CompactRio.SystemManagement.CSeriesModuleResourceChangeService());
            helper.RegisterService<SystemDiagramVisualRefreshService, CrioChassisKind>(new CrioComboChassisSystemDiagramVisualRefreshService());
            helper.RegisterService<SystemDiagramIconService, ModuleKind>(new CrioComboChassisModuleSystemDiagramIconService());

            // Slot program mode handling is registered separately for chassis slots and modules,
            // matching the two command variants that act on either kind of selection.
            helper.RegisterService<SlotProgramModeService, ChassisSlotKind>(new ChassisSlotProgramModeService());
            helper.RegisterService<SlotProgramModeService, ModuleKind>(new ModuleSlotProgramModeService());

            // One instance is shared by the FPGA and R Series board kinds, with FPGA and software
            // version support both enabled.
            var firmwareSupportService = new FirmwareSupportService(null, false, isFpgaVersionSupported: true, isSoftwareVersionSupported: true);
            helper.RegisterService<FirmwareSupportService, CrioFpgaKind>(firmwareSupportService);
            helper.RegisterService<FirmwareSupportService, RSeriesBoardFormFactorKind>(firmwareSupportService);
        }

        private static void CreateCustomHardwareGroups(IProcessServiceBuilderHelper helper)
        {
            // Weight is the midpoint of two existing groups; with weights 100 and 200 it would be
            // 150, ordering this group between the cable connector and I/O groups.
            var frontPanelWeight = (SystemHardwareConstants.CableConnectorHardwareGroup.Weight + SystemHardwareConstants.IoSystemHardwareGroup.Weight) / 2;
            var controllerHardwareGroup = new SystemHardwareGroup("CrioControllerParentGroup", string.Empty, frontPanelWeight, null, null, true);
            // The group becomes visible through a SystemHardwareGroupService registered for
            // CrioFpgaKind.
            helper.RegisterService<ISystemHardwareGroupService, CrioFpgaKind>(new SystemHardwareGroupService(controllerHardwareGroup));
        }
    }
}
