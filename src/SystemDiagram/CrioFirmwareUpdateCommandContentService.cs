using System.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.CompactRio.SystemDiagram
{
    /// <summary>
    /// Controls content service behavior for system designer.
    /// </summary>
    internal class CrioFirmwareUpdateCommandContentService : FirmwareUpdateCommandContentService
    {
        protected override ISystemModelContent GetContentForFirmwareUpdate(ISystemModelContent content)
        {
            // Firmware updates go to the first system controller found in this content or its
            // descendants, or null if there is none.
            return content.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
        }
    }
}

namespace NationalInstruments.CompactRio.SystemManagement
{
    /// <summary>
    /// Handles resource changes for the CSeriesModule.
    /// Fetches the supported program modes from the bag and
    /// sets them in the model.
    /// </summary>
    internal class CSeriesModuleResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Only the supported program modes are copied from the bag; the raw value goes through
        /// uint to become SlotProgramModes flags.
        /// </summary>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content,
            IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            
            // Update the Supported Modes information into the model.
            context.UpdateSymbolFromBag(bag, AttributeTag.SupportModuleProgramModes, CrioSymbols.SupportedModuleProgramModes, content,
            x => (SlotProgramModes)(uint)x.Value);
        }

        /// <summary>
        /// Returns false for every mode, so no resource change mode is supported for deployment.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(NationalInstruments.SystemManagement.ResourceChangeMode mode)
        {
           return false;
        }

        /// <summary>
        /// Nothing is written back to the bag; this service only reads module data into the model.
        /// </summary>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag,
            NationalInstruments.SystemManagement.IResourceChangeContext context)
        {
        }
    }
}
