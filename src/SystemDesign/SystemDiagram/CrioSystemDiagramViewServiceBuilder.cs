/*
 * Registers the cRIO system diagram services for content in the cRIO system model namespace and
 * the DAQmx system model namespace. Build maps services to model kinds through the helper. These
 * include command content, labels, hardware alias display, port management, error detection,
 * resource change, remote system management, real-time software, icons and content removal. The
 * chassis kind gets four command content services. DAQmx module kinds get the C Series module
 * services, and the FPGA kind gets the built-in target and module content services. The
 * composition host is injected once, since the part is shared, and is used only for the remote
 * system management registration.
 */
using NationalInstruments.Composition;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.CompactRio.SystemDiagram;
using NationalInstruments.CompactRio.SystemManagement;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Remote.SystemManagement;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Remote.SystemDiagram.Design;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(CrioSystemModelNamespaceSchema.XmlNamespaceName,
                            DAQmxSystemModel.SystemModelNamespace)]
    internal class CrioSystemDiagramViewServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Host passed to the remote system management registration in Build.
        /// </summary>
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public CrioSystemDiagramViewServiceBuilder(ICompositionHost host)
        {
            this._host = host;
        }

        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, CrioChassisKind>(new SystemControllerCommandContentService());
            helper.RegisterService<CommandContentService, CrioChassisKind>(new CrioChassisCommandContentService());
            helper.RegisterService<CommandContentService, CrioChassisKind>(new CrioFirmwareUpdateCommandContentService());
            helper.RegisterService<CommandContentService, CrioChassisKind>(new RemoteControllerCommandContentService());

            helper.RegisterService<CommandContentService, CrioFpgaKind>(new CrioFpgaCommandContentService());
            helper.RegisterService<CommandContentService, CrioUsbDeviceKind>(new CrioUsbDeviceCommandContentService());
            // C Series modules are CompactDAQModuleKind content. The registered service only adds
            // content when the module's root is a cRIO chassis.
            helper.RegisterService<CommandContentService, CompactDAQModuleKind>(new CSeriesModuleCommandContentService());

            helper.RegisterService<LabelService, CrioChassisKind>(new CrioChassisLabelService());

            helper.RegisterService<LabelService, CrioFpgaKind>(new BuiltInTargetLabelService());

            // The USB device alias is displayed with the hostname label and the chassis alias with
            // the chassis name label.
            helper.RegisterService<HardwareAliasDisplayService, CrioUsbDeviceKind>(
                new SimpleHardwareAliasDisplayService(LocalizedStrings.SystemDiagramCommands_Hostname));

            helper.RegisterService<HardwareAliasDisplayService, CrioChassisKind>(
                new SimpleHardwareAliasDisplayService(LocalizedStrings.ChassisNameLabel));

            helper.RegisterService<PortManagementService, CrioChassisKind>(
                new CompactRioChassisFlexiblePortManagementService());

            // Error detection is registered for the same module kind as the C Series command
            // content.
            helper.RegisterService<ErrorDetector, CompactDAQModuleKind>(new CrioModuleErrorDetector());

            helper.RegisterSystemApiResourceChangeService<CompactDAQModuleKind>(new CSeriesModuleResourceChangeService());
            // Ties remote system management services to the chassis kind with the system
            // controller kind, and goes through the host, not the helper alone.
            _host.RegisterRemoteSystemManagementServices<CrioChassisKind, CrioSystemControllerKind>(helper);
            helper.RegisterRealTimeRequiredSoftwareService<CrioChassisKind>();

            // A single resource URI for the FPGA palette icon is shared by the document command
            // display info and the diagram icon service.
            Uri palette40X40Icon = MakeResourceUri(
                CrioPaletteConstants.FpgaPaletteIcon);

            helper.RegisterService<ISystemDocumentCommandDisplayInfo, CrioFpgaKind>(
                new BuiltInTargetSystemDocumentCommandDisplayInfo(palette40X40Icon));
            helper.RegisterService<SystemDiagramIconService, CrioFpgaKind>(
                new SystemDiagramIconService(palette40X40Icon));

            helper.RegisterModuleContentServices<CrioFpgaKind>();
            helper.RegisterService<ISystemHardwareFacadeService, CrioFpgaKind>(
              new SystemHardwareModuleDesignContentService());

            helper.RegisterService<ContentRemovalService, CrioChassisKind>(
                new SystemControllerContentRemovalService());
        }

        /// <summary>
        /// Resolves icon paths against the assembly that holds CrioPaletteConstants.
        /// </summary>
        private Uri MakeResourceUri(string iconPath)
        {
            return ResourceHelpers.MakeResourceUri(typeof(CrioPaletteConstants), iconPath);
        }
    }
}
