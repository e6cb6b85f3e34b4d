using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using System.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// A IResourceChangeHandler to copy module information onto the FPGA device.
    /// </summary>
    internal class CrioModuleUpdateSymbolCopierService : ModuleUpdateSymbolCopierService
    {
        public override void UpdateDiagramProcessToMatchDiscovery(IFacade facade, IProcess discoveryProcess, IProcess diagramProcess)
        {
            // Out base class copies the name and alias of the Chassis Id
            base.UpdateDiagramProcessToMatchDiscovery(facade, discoveryProcess, diagramProcess);
            // Runs the same copy again for the FPGA device under each chassis. The first FPGA in
            // the discovery tree is paired with the first FPGA in the diagram tree.
            base.UpdateDiagramProcessToMatchDiscovery(facade, GetFpgaDeviceProcess(discoveryProcess), GetFpgaDeviceProcess(diagramProcess));
        }

        /// <summary>
        /// The FPGA process is the first FPGA process found within this chassis.
        /// </summary>
        /// <param name="chassis">The chassis process which is a parent of the FPGA.</param>
        private IProcess GetFpgaDeviceProcess(IProcess chassis)
        {
            // Takes the first CrioFpgaKind process in SelfAndDescendantProcesses order. Returns
            // null when the chassis contains none.
            return chassis.SelfAndDescendantProcesses.OfKind<CrioFpgaKind>().FirstOrDefault();
        }
    }
}
